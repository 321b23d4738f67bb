/*
 * Pushes new per-site price values to remote sites over modem, serial COM or TCP/IP and records
 * the outcome in SQL Server. RepriceThread unpacks a request and, for each site in it, calls
 * ConnectFSCToReprice with retries. That method checks the site's reprice status and connection
 * type, then hands off to connectToFSCTCP, connectToFSModem or connectToFSCCOM, which run the
 * per-value send loop. The loops clear the shared IsPollSuccess flag on a negative reply and
 * append "zone/site," to the static UpdatedSites or "zone/False," to the static Zname. After all
 * sites, RepriceThread reads those two strings to decide which zones get
 * stp_UpdateRepriceValuesByZoneName. Because these fields are static, every instance and thread
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Data;
using System.Data.SqlClient;
namespace ServiceEngine
{
    public class RePrice
    {
        #region "Declaration"
        /// <summary>
        /// This is static, so DoReprice sends whatever values the most recent RepriceThread call
        /// stored here.
        /// </summary>
        public static string sRepriceValues = string.Empty;
        public static string sPROMPT_PRIV = ">";
        public static string sCollan = ":";
        public static string sCmdSetFuelType = "SET FUELTYPE";
        /// <summary>
        /// Collects "zone/False," entries for sites whose send had a negative reply. The TCP loop
        /// only appends to it, while the modem and COM loops reset it before appending.
        /// </summary>
        public static string Zname = string.Empty;
        /// <summary>
        /// A comma-terminated list of "zone/site," pairs that finished without a negative reply.
        /// RepriceThread clears it at the start of each request and later counts its entries per
        /// zone.
        /// </summary>
        public static string UpdatedSites = string.Empty;
        /// <summary>
        /// Holds the raw site list from the request, which may be several comma-separated ids.
        /// DoReprice stores its result under this whole value.
        /// </summary>
        private string sid;

        public SerialPort objSerPort = new SerialPort();
        /// <summary>
        /// connFSC opens all three connection kinds and carries the TCP traffic. Modem and COM
        /// commands, replies and the bye go through objClsCommon instead.
        /// </summary>
        Connections connFSC = new Connections();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        DatabaseMessage objDatabaseMessage = new DatabaseMessage();
        /// <summary>
        /// The same builder is reused for every reply; each WaitForReprice or bye call replaces it.
        /// </summary>
        System.Text.StringBuilder objResultData = new System.Text.StringBuilder();
        /// <summary>
        /// objClsCommon also holds IsPollSuccess, the single success flag that every send loop and
        /// handler writes and that RepriceThread reads.
        /// </summary>
        CommonClass objClsCommon = new CommonClass();
        PollEngine objPollEngine = new PollEngine();
        Log objLog = new Log();
        public static DataTable dtStatus = new DataTable();
        string Mode;
        string sUserId;
        /// <summary>
        /// The site currently being processed. The log lines in the catch and finally blocks use
        /// this field rather than a parameter.
        /// </summary>
        string sSiteID;
        string sZoneName;
        #endregion
        #region "Methods"
        /// <summary>
        /// Expects a SqlParameter array of at least 41 entries, of which only entries 36 to 40 are
        /// read: request id, comma-separated site ids, user id, reprice values and zone name. The
        /// object parameter matches the ParameterizedThreadStart signature, so the method can serve
        /// as a thread body.
        /// </summary>
        public void RepriceThread(object objInputParams)
        {
            try
            {
                // These SqlParameters only carry the values into strings; their types and sizes
                // are not sent to the database here.
                SqlParameter[] sqlParams = new SqlParameter[6];
                SqlParameter[] objRepriceParams = (SqlParameter[])objInputParams;
                sqlParams[0] = new SqlParameter("@iProductReqid", SqlDbType.Int, 1);
                sqlParams[0].Value = objRepriceParams[36].Value.ToString();
                sqlParams[1] = new SqlParameter("@vProductRepriceSiteId", SqlDbType.VarChar, 30);

                sqlParams[1].Value = objRepriceParams[37].Value.ToString();
                sqlParams[2] = new SqlParameter("@vProductRepriceUserId", SqlDbType.VarChar, 30);
                sqlParams[2].Value = objRepriceParams[38].Value.ToString();
                sqlParams[3] = new SqlParameter("@vRePriceValues", SqlDbType.VarChar, 4000);
                sqlParams[3].Value = objRepriceParams[39].Value.ToString();
                sqlParams[4] = new SqlParameter("@vZoneName", SqlDbType.VarChar, 4000);
                sqlParams[4].Value = objRepriceParams[40].Value.ToString();
                sqlParams[0].Value.ToString();
                objRepriceParams[16].Value.ToString();
                sid = sqlParams[1].Value.ToString();
                sUserId = sqlParams[2].Value.ToString();
                sRepriceValues = sqlParams[3].Value.ToString();
                sZoneName = sqlParams[4].Value.ToString();
                string sError = string.Empty;
                // The serial port is handed to objClsCommon once, and the modem and COM handlers
                // send through it for every site.
                objClsCommon.CommPort = objSerPort;
                objClsCommon.SiteID = sid;
                string[] sAr = sqlParams[1].Value.ToString().Split(',');
                objClsCommon.IsPollSuccess = true;
                int deptt = 0;
                // The zone check below counts only this request's sites.
                UpdatedSites = string.Empty;

                // Each site gets up to three attempts. deptt starts at 1 and is incremented before
                // each attempt, so the attempts run with 2, 3 and 4. The loop repeats only while
                // IsPollSuccess is false. ConnectFSCToReprice clears the flag before rethrowing,
                // and the modem and COM handlers clear it without throwing, so either kind of
                // failure leads to a retry.
                foreach (string s in sAr)
                {
                    deptt = 1;
                    do
                    {
                        objClsCommon.SiteID = s;
                        sSiteID = s;
                        deptt++;
                        // The flag is reset before each attempt. Without this, a false left by an
                        // earlier site or attempt would be logged for this one and force extra
                        // attempts.
                        objClsCommon.IsPollSuccess = true;
                        try
                        {
                            ConnectFSCToReprice(s, this.objSerPort, sZoneName);

                            // This line is also reached when a handler swallowed its own error.
                            // The logged status therefore reflects IsPollSuccess, not merely the
                            // absence of an exception.
                            objDatabaseMessage.UpdatePollLogStatus(sSiteID, objClsCommon.IsPollSuccess, "Reprice");
                        }
                        catch (Exception ex)
                        {
                            // The failure is logged, printed and the port closed only when the
                            // attempt that ran with deptt 3 throws.
                            if (deptt == 3)
                            {
                                objClsCommon.IsPollSuccess = false;

                                objDatabaseMessage.UpdatePollLogStatus(sSiteID, objClsCommon.IsPollSuccess, "Reprice");

                                objConsoleMessage.PrintPollingMessage(ex.Message);
                                objClsCommon.ClosePort();

                            }
                        }

                    } while (deptt <= 3 && objClsCommon.IsPollSuccess == false);
                }


                // Zone entries that contain "False" are skipped. The others are passed to
                // stp_UpdateRepriceValuesByZoneName.
                string[] strArray = Zname.Split(',');
                string zoneName;
                for (int i = 0; i <= strArray.Length - 1; i++)
                {
                    if (!strArray[i].ToString().Contains("False"))
                    {
                        sError = string.Empty;
                        zoneName = strArray[i].ToString().Replace("False", "");
                        DataSet ds = new DataSet();
                        SqlParameter sqlZoneName = new SqlParameter("@ZoneName", SqlDbType.NVarChar, 1000);
                        sqlZoneName.Value = zoneName;
                        DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, "stp_UpdateRepriceValuesByZoneName", sqlZoneName);
                    }
                }
                // A zone is completed only when every site it lists has succeeded. For each
                // UpdatedSites entry, the zone before the '/' is looked up with
                // stp_GetPriceZoneDetas, and the second column of the first row is taken as the
                // zone's comma-separated site list. Example: that column holds "S1,S2" (totl 2)
                // and UpdatedSites is "Z1/S1,Z1/S2,". Both entries match Z1, iCal reaches 2, and
                // the zone update runs.
                string[] successSites = UpdatedSites.Split(',');

                for (int j = 0; j <= successSites.Length - 1; j++)
                {
                    string[] value = successSites[j].Split('/');
                    DataSet ds1 = new DataSet();
                    SqlParameter sqlZoneName = new SqlParameter("@ZoneName", SqlDbType.NVarChar, 1000);

                    sqlZoneName.Value = value[0].ToString();
                    string pricezoneName = value[0].ToString();
                    int iCal = 0;
                    ds1 = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetPriceZoneDetas", sqlZoneName);
                    // When the lookup returns no table or no row, this zone is not checked and no
                    // update runs for it.
                    if (ds1.Tables.Count > 0)
                    {
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            string[] arraySites = ds1.Tables[0].Rows[0][1].ToString().Split(',');
                            int totl = arraySites.Length; Console.WriteLine("Totl Count==>" + totl);
                            // Site ids are never compared here. Only the number of successful
                            // entries for the zone is checked against the number of sites the zone
                            // lists.
                            for (int k = 0; k <= successSites.Length - 1; k++)
                            {
                                string[] vls = successSites[k].Split('/');
                                string siteValue = vls[0].ToString();

                                if (siteValue == pricezoneName)
                                {
                                    iCal = iCal + 1;
                                }
                            }
                            if (iCal == totl)
                            {
                                Console.WriteLine("Updated");
                                sError = string.Empty;
                                ds1 = new DataSet();
                                sqlZoneName = new SqlParameter("@ZoneName", SqlDbType.NVarChar, 1000);

                                sqlZoneName.Value = pricezoneName;
                                ds1 = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, "stp_UpdateRepriceValuesByZoneName", sqlZoneName);

                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any error outside the per-site retries ends the whole request: the flag is
                // cleared, the message printed and the serial port closed.
                objClsCommon.IsPollSuccess = false;
                objConsoleMessage.PrintPollingMessage(ex.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                // Writes the stop marker, then aborts the current thread whether the run succeeded
                // or not, so nothing after this method runs on that thread.
                objLog.WriteLog(sSiteID, "=== STOP COMMDETAIL LOG ===");
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Returns the TCP handler's result, which is empty whenever it returns normally, or an
        /// empty string for the other paths. Failures are reported through IsPollSuccess or by
        /// rethrowing.
        /// </summary>
        public string ConnectFSCToReprice(string siteID, SerialPort objport, string sZName)
        {
            string sReturnMsg = string.Empty;
            try
            {
                // Get connection info
                DataSet ds = new DataSet();
                // The first row of this result supplies DefaultConn and the connection properties
                // passed on to the chosen handler.
                SqlParameter sqlParRes = new SqlParameter("@vSiteId", SqlDbType.VarChar, 20);
                sqlParRes.Value = siteID;
                ds = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString,
                    "stp_GetSiteConnectInfo", sqlParRes);

                //stp_SiteStatusToUpdatePrice
                string zoneName = sZName;
                DataSet dsSiteRs = new DataSet();
                SqlParameter[] sqlParRepri = new SqlParameter[3];
                sqlParRepri[0] = new SqlParameter("@UserName", SqlDbType.VarChar, 500);
                sqlParRepri[0].Value = sUserId;
                sqlParRepri[1] = new SqlParameter("@ZoneName", SqlDbType.VarChar, 500);
                sqlParRepri[1].Value = zoneName;
                sqlParRepri[2] = new SqlParameter("@SiteId", SqlDbType.VarChar, 500);
                sqlParRepri[2].Value = siteID;
                dsSiteRs = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure,
                   "stp_SiteStatusToUpdatePrice", sqlParRepri);

                // The site is contacted only when stp_SiteStatusToUpdatePrice returns a non-empty
                // first cell other than "PASS", compared case-insensitively. An empty result or
                // "PASS" skips the site with IsPollSuccess still true, so the caller logs it as a
                // success.
                if (dsSiteRs.Tables.Count > 0 && dsSiteRs.Tables[0].Rows.Count > 0 && dsSiteRs.Tables[0].Rows[0][0] != null &&
                    dsSiteRs.Tables[0].Rows[0][0].ToString() != "" && dsSiteRs.Tables[0].Rows[0][0].ToString().ToUpper() != "PASS")
                {
                    // DefaultConn is trimmed and uppercased before comparison, so " tcpip "
                    // selects TCP/IP. Any value other than MODEM, COM or TCPIP throws and counts
                    // as a failed attempt.
                    if (ds.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim() == "MODEM")
                    {
                        Mode = "MODEM";
                        connectToFSModem(objport, ds.Tables[0].Rows[0], siteID, sUserId, "Reprice", zoneName);

                    }
                    else if (ds.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim() == "COM")
                    {
                        Mode = "COM";
                        connectToFSCCOM(objport, ds.Tables[0].Rows[0], siteID, sUserId, "Reprice", zoneName);

                    }
                    else if (ds.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim() == "TCPIP")
                    {
                        Mode = "TCPIP";
                        sReturnMsg = connectToFSCTCP(ds.Tables[0].Rows[0], siteID, "Reprice", sUserId, zoneName);
                    }
                    else
                        throw new Exception("Site has not been configured. Check connection info");
                }
            }
            catch (Exception)
            {
                // The attempt is marked failed before rethrowing, so the retry loop in
                // RepriceThread repeats it.
                objClsCommon.IsPollSuccess = false;
                throw;
            }
            return sReturnMsg;
        }
        /// <summary>
        /// Connects through connFSC, sends each flagged value, then sCmdDwnPct and a bye, and
        /// disconnects. Any failure disconnects and rethrows to ConnectFSCToReprice. Unlike the
        /// serial loops, these commands carry no trailing "\r\n".
        /// </summary>
        public string connectToFSCTCP(DataRow drProperty, string sSiteId, string action, string sUserName, string sZName)
        {
            try
            {
                //Do the connection here
                connFSC.Connect(drProperty, sSiteId, "Reprice", sUserName);

                try
                {
                    // Values come from the database for this site, not from the request. An empty
                    // result yields one empty entry, so nothing is sent and nValues has length 0,
                    // and the site is recorded in neither list.
                    string newValues = GetReprVal(sSiteId);
                    string[] newStrValues = newValues.Split(',');
                    int iDisp = 1;
                    // Each comma-separated entry is one position, numbered from 1. Only entries
                    // ending in uppercase "T" are sent, with that last character dropped. Example:
                    // "3.199F,3.259T" skips position 1 but still advances iDisp, then sends
                    // "3.259" for position 2.
                    foreach (string newValue in newStrValues)
                    {
                        if (newValue.EndsWith("t".ToUpper()))
                        {
                            string strRepriceValue = newValue.Substring(0, newValue.Length - 1);
                            // The frame is char 2, the fixed command text, and then fields
                            // separated by char 28, with the position in the first field and the
                            // price in the fourth, closed by char 3.
                            string objCommand = Convert.ToChar(2).ToString() + "PPRD...." + Convert.ToChar(28).ToString() +
                                                iDisp.ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                strRepriceValue + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                Convert.ToChar(28).ToString() + Convert.ToChar(3).ToString();
                            // The checksum covers everything after the leading char 2, including
                            // the closing char 3, and is appended after it.
                            string objRetVal = objClsCommon.CalculateCheckSum(objCommand.Remove(0, 1));
                            objCommand = objCommand + objRetVal;
                            connFSC.SendCommand(objCommand);
                            objResultData = connFSC.WaitForReprice(">");
                            // A reply that starts with char 2 followed by "N" marks the whole site
                            // failed, but the loop still sends the remaining values.
                            if (objResultData.ToString().StartsWith(Convert.ToChar(2) + "N"))
                            {
                                objClsCommon.IsPollSuccess = false;
                            }
                            Console.WriteLine(objResultData);
                            // Every entry waits 200 ms, and a sent value waits another 200 ms, so
                            // consecutive sent values are at least 400 ms apart.
                            System.Threading.Thread.Sleep(200);

                        }
                        iDisp++;
                        System.Threading.Thread.Sleep(200);
                    }
                    // After the values, sCmdDwnPct is sent and its reply read before the outcome
                    // is recorded.
                    connFSC.SendCommand(CommonClass.sCmdDwnPct);
                    objResultData = connFSC.WaitForReprice(">");
                    Console.WriteLine(objResultData);
                    // Turning every t/T into F keeps the length unchanged. The Length > 1 tests
                    // therefore only check that the site had a value string of at least two
                    // characters.
                    string nValues = newValues.Replace('t', 'F').Replace('T', 'F');
                    if (objClsCommon.IsPollSuccess == true && nValues.Length > 1)
                    {
                        // The Contains check keeps one "zone/site," entry per pair, even across
                        // retries of the same site.
                        if (!UpdatedSites.Contains(sZName + "/" + sSiteId + ","))
                            UpdatedSites = UpdatedSites + sZName + "/" + sSiteId + ",";
                    }
                    if (objClsCommon.IsPollSuccess == false && nValues.Length > 1)
                    {
                        // sZName is also rebound to "zone/False,", which only affects this
                        // method's local copy.
                        string zName = sZName = sZName + "/False,";
                        RePrice.Zname = RePrice.Zname + zName;

                    }
                }
                catch (Exception)
                {
                    throw;
                }
                // The bye and disconnect run only after the inner block completes; on failure the
                // outer catch disconnects instead.
                objResultData = connFSC.SendByeCommand();
                Console.WriteLine(objResultData);
                connFSC.DisConnect();
                return string.Empty;
            }
            catch
            {
                connFSC.DisConnect();
                throw;
            } 
        }
        /// <summary>
        /// Dials through connFSC, runs DoRepriceModem over the shared serial port, sends the bye
        /// through objClsCommon and closes the port. Errors are not rethrown: they clear
        /// IsPollSuccess, are printed and logged, and close the port. ConnectFSCToReprice therefore
        /// returns normally, and the retry loop relies on the flag. The finally writes the stop
        /// marker in every case.
        /// </summary>
        public void connectToFSModem(SerialPort objSerialPort, DataRow drProperty, string sSiteId, string sUserName, string action, string sZName)
        {
            try
            {
                try
                {
                    //Do the connection here
                    connFSC.ConnectToSiteFscPhone(objSerialPort, drProperty, sSiteId, sUserName, action);
                    string zoneName = sZName;
                    DoRepriceModem(sSiteId, zoneName);
                    objResultData = objClsCommon.SendByeCommand();
                    objConsoleMessage.PrintPollingMessage(objResultData.ToString());


                    objClsCommon.ClosePort();
                    Console.WriteLine(objResultData);
                }
                catch (Exception ex)
                {
                    objClsCommon.IsPollSuccess = false;
                    objConsoleMessage.PrintPollingMessage(ex.Message);
                    objLog.WriteLog(sSiteID, ex.Message);
                    objClsCommon.ClosePort();
                }

            }
            finally
            {
                objLog.WriteLog(sSiteID, "=== STOP COMMDETAIL LOG ===");
            }
        }
        /// <summary>
        /// Follows the same sequence over a direct serial connection, writing a start marker first
        /// and no stop marker. Errors are likewise swallowed after clearing IsPollSuccess.
        /// </summary>
        public void connectToFSCCOM(SerialPort objSerialPort, DataRow drProperty, string sSiteId, string sUserName, string action, string sZName)
        {
            try
            {
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                //Do the connection here
                connFSC.connectToFSCCOM(objSerialPort, drProperty, sSiteId, sUserName, "Reprice");
                string zoneName = sZName;
                DoRepriceCOM(sSiteId, zoneName);
                objResultData = objClsCommon.SendByeCommand();
                Console.WriteLine(objResultData);
                objClsCommon.ClosePort();
            }
            catch (Exception ex)
            {
                objClsCommon.IsPollSuccess = false;
                objConsoleMessage.PrintPollingMessage(ex.Message);
                objLog.WriteLog(sSiteID, ex.Message);
                objClsCommon.ClosePort();
            }
        }

        /// <summary>
        /// Uses the same value loop and frame as the TCP version, but sends through objClsCommon
        /// with "\r\n" appended after the checksum and after sCmdDwnPct.
        /// </summary>
        public void DoRepriceModem(string sSiteId, string sZName)
        {
            try
            {

                try
                {
                    string newValues = GetReprVal(sSiteId);
                    string[] newStrValues = newValues.Split(',');
                    int iDisp = 1;
                    foreach (string newValue in newStrValues)
                    {
                        if (newValue.EndsWith("t".ToUpper()))
                        {
                            string strRepriceValue = newValue.Substring(0, newValue.Length - 1);
                            string objCommand = Convert.ToChar(2).ToString() + "PPRD...." + Convert.ToChar(28).ToString() +
                                                iDisp.ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                strRepriceValue + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                Convert.ToChar(28).ToString() + Convert.ToChar(3).ToString();
                            string objRetVal = objClsCommon.CalculateCheckSum(objCommand.Remove(0, 1));
                            // This frame ends with the checksum followed by carriage return and
                            // line feed, which the TCP frame does not have.
                            objCommand = objCommand + objRetVal + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
                            objClsCommon.SendCommand(objCommand);
                            objResultData = objClsCommon.WaitForReprice(">");
                            Console.WriteLine(objResultData);
                            if (objResultData.ToString().StartsWith(Convert.ToChar(2) + "N"))
                            {
                                objClsCommon.IsPollSuccess = false;
                            }
                            System.Threading.Thread.Sleep(200);

                        }
                        iDisp++;
                        System.Threading.Thread.Sleep(200);
                    }
                    objClsCommon.SendCommand(CommonClass.sCmdDwnPct + "\r\n");
                    objResultData = objClsCommon.WaitForReprice(">");
                    Console.WriteLine(objResultData);
                    string nValues = newValues.Replace('t', 'F').Replace('T', 'F');
                    if (objClsCommon.IsPollSuccess == true && nValues.Length > 1)
                    {
                        if (!RePrice.UpdatedSites.Contains(sZName + "/" + sSiteId + ","))
                            RePrice.UpdatedSites = RePrice.UpdatedSites + sZName + "/" + sSiteId + ",";
                    }
                    // Zname is reset for every site on this path. After the site loop it holds
                    // only the failure entry of the last modem or COM site plus any TCP entries
                    // appended after it.
                    RePrice.Zname = string.Empty;
                    if (objClsCommon.IsPollSuccess == false && nValues.Length > 1)
                    {
                        string zName = sZName = sZName + "/False,";
                        RePrice.Zname = RePrice.Zname + zName;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same sequence as DoRepriceModem, including clearing Zname.
        /// </summary>
        public void DoRepriceCOM(string sSiteId, string sZName)
        {
            try
            {
                try
                {
                    string newValues = GetReprVal(sSiteId);
                    string[] newStrValues = newValues.Split(',');
                    int iDisp = 1;
                    foreach (string newValue in newStrValues)
                    {
                        if (newValue.EndsWith("t".ToUpper()))
                        {
                            string strRepriceValue = newValue.Substring(0, newValue.Length - 1);
                            string objCommand = Convert.ToChar(2).ToString() + "PPRD...." + Convert.ToChar(28).ToString() +
                                                iDisp.ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                strRepriceValue + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                                Convert.ToChar(28).ToString() + Convert.ToChar(3).ToString();
                            string objRetVal = objClsCommon.CalculateCheckSum(objCommand.Remove(0, 1));
                            // The serial frame is terminated with carriage return and line feed,
                            // as in DoRepriceModem.
                            objCommand = objCommand + objRetVal + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
                            objClsCommon.SendCommand(objCommand);
                            objResultData = objClsCommon.WaitForReprice(">");
                            Console.WriteLine(objResultData);
                            if (objResultData.ToString().StartsWith(Convert.ToChar(2) + "N"))
                            {
                                objClsCommon.IsPollSuccess = false;
                            }
                            System.Threading.Thread.Sleep(200);

                        }
                        iDisp++;
                        System.Threading.Thread.Sleep(200);
                    }
                    objClsCommon.SendCommand(CommonClass.sCmdDwnPct + "\r\n");
                    objResultData = objClsCommon.WaitForReprice(">");
                    Console.WriteLine(objResultData);
                    string nValues = newValues.Replace('t', 'F').Replace('T', 'F');
                    if (objClsCommon.IsPollSuccess == true && nValues.Length > 1)
                    {
                        if (!RePrice.UpdatedSites.Contains(sZName + "/" + sSiteId + ","))
                            RePrice.UpdatedSites = RePrice.UpdatedSites + sZName + "/" + sSiteId + ",";
                    }
                    RePrice.Zname = string.Empty;
                    if (objClsCommon.IsPollSuccess == false && nValues.Length > 1)
                    {
                        string zName = sZName = sZName + "/False,";
                        RePrice.Zname = RePrice.Zname + zName;

                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the static sRepriceValues from the latest request rather than per-site database
        /// values, through objClsCommon on an already open serial session. On success it stores the
        /// flipped string under sid.
        /// </summary>
        public void DoReprice()
        {
            try
            {
                string[] newStrValues = sRepriceValues.Split(',');
                int iDisp = 1;
                foreach (string newValue in newStrValues)
                {
                    if (newValue.EndsWith("t".ToUpper()))
                    {
                        string strRepriceValue = newValue.Substring(0, newValue.Length - 1);
                        string objCommand = Convert.ToChar(2).ToString() + "PPRD...." + Convert.ToChar(28).ToString() +
                                            iDisp.ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                            strRepriceValue + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                            Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() + Convert.ToChar(28).ToString() +
                                            Convert.ToChar(28).ToString() + Convert.ToChar(3).ToString();
                        string objRetVal = objClsCommon.CalculateCheckSum(objCommand.Remove(0, 1));
                        objCommand = objCommand + objRetVal + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
                        objClsCommon.SendCommand(objCommand);
                        objResultData = objClsCommon.WaitForReprice(">");
                        Console.WriteLine(objResultData);
                        if (objResultData.ToString().StartsWith(Convert.ToChar(2) + "N"))
                        {
                            objClsCommon.IsPollSuccess = false;
                        }
                        System.Threading.Thread.Sleep(200);

                    }
                    iDisp++;
                    System.Threading.Thread.Sleep(200);
                }
                objClsCommon.SendCommand(CommonClass.sCmdDwnPct + "\r\n");
                objResultData = objClsCommon.WaitForReprice(">");
                Console.WriteLine(objResultData);
                // Example: "3.199F,3.259T" becomes "3.199F,3.259F", marking every value as sent
                // before UpdateRepriceValues stores it.
                string nValues = sRepriceValues.Replace('t', 'F').Replace('T', 'F');
                if (objClsCommon.IsPollSuccess == true && nValues.Length > 1)
                {
                    UpdateRepriceValues(sid, nValues);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs stp_UpdateRepriceValues with the site id and the value string. The scalar result is
        /// ignored and errors propagate to the caller.
        /// </summary>
        public void UpdateRepriceValues(string sSiteId, string sRepricedValues)
        {
            try
            {
                SqlParameter[] sqlParami = new SqlParameter[3];
                sqlParami[0] = new SqlParameter("@vSiteId", SqlDbType.VarChar, 100);
                sqlParami[0].Value = sSiteId;
                sqlParami[1] = new SqlParameter("@vRepriceValues", SqlDbType.VarChar, 4000);
                sqlParami[1].Value = sRepricedValues;
                DataBaseLayer.SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure,
                    "stp_UpdateRepriceValues", sqlParami);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first cell of the first row from stp_GetRepriceValuesBySite, or an empty
        /// string when there is no table, no row or an empty cell.
        /// </summary>
        private string GetReprVal(string sSIteId)
        {
            try
            {
                string sRepricedValues = string.Empty;
                DataSet ds = new DataSet();
                SqlParameter pSiteId = new SqlParameter("@vSiteId", SqlDbType.NVarChar, 100);
                pSiteId.Value = sSIteId;
                ds = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetRepriceValuesBySite",
                    pSiteId);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != null && ds.Tables[0].Rows[0][0].ToString() != string.Empty)
                {
                    sRepricedValues = ds.Tables[0].Rows[0][0].ToString();
                }
                return sRepricedValues;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
