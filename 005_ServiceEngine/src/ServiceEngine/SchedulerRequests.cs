/*
 * Polls a stored procedure for pending scheduler work and dispatches each kind of request until a
 * call returns nothing left to do. StartRequest reads one DataSet per pass and splits it by table:
 * table 0 rows become per-site TCP threads, table 2 rows go to a report-printing thread, and table
 * 4 rows go to a reprice thread. Table 1 rows are run one at a time over a serial or modem link on
 * the calling thread. Table 3 supplies follow-up settings for linked polls. Every request is first
 * registered in the shared CommonClass.dtSchedulerPollLastResult table, and the static zone name
 * and reprice values carry state between the serial path and DoReprice.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Threading;
using DataBaseLayer;
using System.Data.SqlClient;
using PhoenixNextGen.CommonServices;
using System.Text;
using System.Linq;

namespace ServiceEngine
{
    public class SchedulerRequests
    {

        /// <summary>
        /// Not read or written by the methods shown here.
        /// </summary>
        DataTable dtRequests = new DataTable();
        /// <summary>
        /// Connection settings for the current serial-port request. CreateNewObjects replaces it
        /// for every table 1 row, so SerialportConnection, DoReprice and PollGauge all act on the
        /// request being processed at that moment.
        /// </summary>
        CommonClass objClsCommon = new CommonClass();
        StringBuilder sFSCOutput = new StringBuilder();
        /// <summary>
        /// Holds the most recent response read from the site, such as a bye reply or a reprice
        /// acknowledgement.
        /// </summary>
        StringBuilder objResultData = new StringBuilder();
        Connections objConnections = new Connections();
        CardUpdate objCardUpdate = new CardUpdate();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        CardBackupRestore objCardBackup = new CardBackupRestore();
        SiteBackupRestore objSiteBackup = new SiteBackupRestore();
        ATGInventory objATGInventory = new ATGInventory();
        ATGDelivery objATGDelivery = new ATGDelivery();
        ATGAlarms objATGAlarms = new ATGAlarms();
        /// <summary>
        /// Every per-site TCP and reprice thread started by any instance is added here. Thread
        /// names follow the form "SiteID~PollID".
        /// </summary>
        public static List<Thread> threadsList = new List<Thread>();
        /// <summary>
        /// Comma-separated reprice entries last loaded by GetRepriceValues. They keep their
        /// previous value when the query returns an empty first cell.
        /// </summary>
        public static string sReprcValues = string.Empty;
        /// <summary>
        /// Zone used by DoReprice. It is set by StartRequest from column 34 of the first serial row
        /// and again by ProcessSerialPortRequests for each reprice row that proceeds.
        /// </summary>
        public static string sZoneName = string.Empty;  
        /// <summary>
        /// Written by DoReprice, which resets it on every call and then appends "zone/False," when
        /// the poll did not succeed.
        /// </summary>
        public static string Comm_Zname = string.Empty;
        /// <summary>
        /// Written by DoReprice as "zone/site," after a successful poll.
        /// </summary>
        public static string Comm_UpdatedSites = string.Empty;
        public static DataTable dtStatus = new DataTable();

        /// <summary>
        /// Write-only hook that CreateNewObjects uses to swap in a freshly built CommonClass for
        /// each serial request.
        /// </summary>
        public CommonClass CLSCommon
        {
            set { objClsCommon = value; }
        }

        /// <summary>
        /// Runs until the stored procedure returns no rows in tables 0, 1, 2 and 4. Table 3 is not
        /// checked because it only holds linked-poll settings.
        /// </summary>
        public void StartRequest()
        {
            try
            {
                
                while (true)
                {
                    DataSet dsSchedulerRequest = new DataSet();
                    // A new DataSet is fetched every pass, so each worker thread receives its own
                    // snapshot and never shares a table with the next pass.
                    dsSchedulerRequest = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetSchedulerRequests");
                    if (dsSchedulerRequest.Tables[0].Rows.Count == 0 && dsSchedulerRequest.Tables[1].Rows.Count == 0 && dsSchedulerRequest.Tables[2].Rows.Count == 0 && dsSchedulerRequest.Tables[4].Rows.Count == 0)
                    {
                        break;
                    }

                    // Requests are registered in the last-result table before any worker starts,
                    // so workers can find and update their PollID/SiteID row.
                    AddRequestForLastResultDatatable(dsSchedulerRequest);
                    if (dsSchedulerRequest.Tables[0].Rows.Count > 0)//Request For TCP
                    {
                        Thread thTCPRequest = new Thread(new ParameterizedThreadStart(ProcessTCPRequests));
                        thTCPRequest.Start(dsSchedulerRequest);
                    }

                    if (dsSchedulerRequest.Tables[2].Rows.Count > 0)
                    {
                        Thread thPrintReports = new Thread(new ParameterizedThreadStart(ProcessPrintReportRequests));
                        // Only the report table is passed, because ProcessPrintReportRequests
                        // casts its argument to DataTable rather than DataSet.
                        thPrintReports.Start(dsSchedulerRequest.Tables[2]);
                    }

                    if (dsSchedulerRequest.Tables[4].Rows.Count > 0)
                    {
                        Thread thTCPRequestRepriceMulti = new Thread(new ParameterizedThreadStart(ProcessTCPRequestForReprice));
                        thTCPRequestRepriceMulti.Start(dsSchedulerRequest);
                    }
                    if (dsSchedulerRequest.Tables[1].Rows.Count > 0)//Request FOR SERIAL PORT(ALARM,INVENTORY,DELIVERY)
                    {
                        // Column 34 of the first serial row supplies the zone name used later by
                        // DoReprice.
                        if (dsSchedulerRequest.Tables[1].Rows[0][34] != null && dsSchedulerRequest.Tables[1].Rows[0][34].ToString() != string.Empty)
                        {
                            sZoneName = dsSchedulerRequest.Tables[1].Rows[0][34].ToString();
                        }
                       // Runs synchronously, so the next fetch from the stored procedure waits
                       // until every serial row of this pass has finished.
                       ProcessSerialPortRequests(dsSchedulerRequest);
                    }
                }

            }

            catch (Exception ex)
            {

            }
            finally
            {
                // Clears the started flag on normal exit and on failure alike, and then ends the
                // current thread.
                CommonClass.bSchdulerRequestStarted = false;
                Thread.CurrentThread.Abort();
            }
        }

        /// <param name="dsRequest"></param>
        private void AddRequestForLastResultDatatable(DataSet dsRequest)
        {
            try
            {
                DataColumn colPollId = new DataColumn("PollID", typeof(int));
                DataColumn colSiteId = new DataColumn("SiteID", typeof(string));
                DataColumn colStatus = new DataColumn("Status", typeof(bool));
                // Each of the three one-second sleeps delays the whole dispatch pass, adding about
                // three seconds per pass.
                Thread.Sleep(1000);
                // The columns are added only once; later calls find PollID already present and
                // reuse the same schema. Worker threads change the table too, so each change is
                // made under its lock.
                lock (CommonClass.lockerPollLastResult)
                {
                if (!CommonClass.dtSchedulerPollLastResult.Columns.Contains("PollID"))
                {
                    CommonClass.dtSchedulerPollLastResult.Columns.Add(colPollId);
                    CommonClass.dtSchedulerPollLastResult.Columns.Add(colSiteId);
                    CommonClass.dtSchedulerPollLastResult.Columns.Add(colStatus);
                }
                Thread.Sleep(1000);
                // Table 0 rows are appended without a duplicate check, so the same TCP
                // PollID/SiteID pair can appear more than once.
                foreach (DataRow dr in dsRequest.Tables[0].Rows)
                {
                    DataRow drNew = CommonClass.dtSchedulerPollLastResult.NewRow();
                    drNew["PollID"] = dr["PollID"].ToString();
                    drNew["SiteID"] = dr["SiteID"].ToString();
                    drNew["Status"] = DBNull.Value;
                    CommonClass.dtSchedulerPollLastResult.Rows.Add(drNew);
                }
                }
                Thread.Sleep(1000);
                lock (CommonClass.lockerPollLastResult)
                {
                // Table 1 and table 4 rows are added only when no existing row has the same PollID
                // and SiteID. For example, a second request for poll 5 at site "12" is skipped if
                // "5"/"12" is already present.
                foreach (DataRow drl in dsRequest.Tables[1].Rows)
                {
                    DataRow drlNew = CommonClass.dtSchedulerPollLastResult.NewRow();
                    drlNew["PollID"] = drl["PollID"].ToString();
                    drlNew["SiteID"] = drl["SiteID"].ToString();
                    drlNew["Status"] = DBNull.Value;
                    int i = 0;
                    foreach (DataRow tDr in CommonClass.dtSchedulerPollLastResult.Rows)
                    {
                        // Both keys are compared as strings, so the int PollID column is matched
                        // through its text form.
                        if (tDr["PollID"].ToString() == drlNew["PollID"].ToString() && tDr["SiteID"].ToString() == drlNew["SiteID"].ToString())
                        {
                            i = 1;
                            break;
                        }
                        i = 0;
                    }
                    if (i == 0)
                    {
                        CommonClass.dtSchedulerPollLastResult.Rows.Add(drlNew);
                    }

                }
                foreach (DataRow tdr in dsRequest.Tables[4].Rows)
                {
                    DataRow tdrNew = CommonClass.dtSchedulerPollLastResult.NewRow();
                    tdrNew["PollID"] = tdr["PollID"].ToString();
                    tdrNew["SiteID"] = tdr["SiteID"].ToString();
                    tdrNew["Status"] = DBNull.Value;
                    int i = 0;
                    foreach (DataRow tDr in CommonClass.dtSchedulerPollLastResult.Rows)
                    {
                        if (tDr["PollID"].ToString() == tdrNew["PollID"].ToString() && tDr["SiteID"].ToString() == tdrNew["SiteID"].ToString())
                        {
                            i = 1;
                            break;
                        }
                        i = 0;
                    }
                    if (i == 0)
                    {
                        CommonClass.dtSchedulerPollLastResult.Rows.Add(tdrNew);
                    }

                }
                }

            }
            catch (Exception err)
            {
                throw;
            }

        }

        /// <param name="o"></param>
        private void ProcessTCPRequests(Object o)
        {
            try
            {
                DataSet dsSchedulerRequest = (DataSet)o;
                foreach (DataRow dr in dsSchedulerRequest.Tables[0].Rows)
                {
                    if (dr["LinkToAnother"].ToString().Equals("1"))
                    {
                        // The filter is built from the raw LinkNext value, so it must be numeric;
                        // the settings are copied only when a matching row exists.
                        DataRow[] drAfterSuccessPoll = dsSchedulerRequest.Tables[3].Select("Poll_ID=" + dr["LinkNext"].ToString());
                        if (drAfterSuccessPoll.Length > 0)
                        {
                            dr["ReportParameters"] = drAfterSuccessPoll[0]["ReportParameters"];
                            dr["AfterSuccess"] = drAfterSuccessPoll[0]["AfterSuccess"];
                            dr["CalculateMPG"] = drAfterSuccessPoll[0]["CalculateMPG"];
                        }
                    }
                    Connections objSchedulerTCP = new Connections();
                    Thread th = new Thread(new ParameterizedThreadStart(objSchedulerTCP.SchedulerMultipleRequest));
                    // Convert.ToInt32 normalises the poll id in the name, so "007" gives
                    // "SiteID~7". A non-numeric id throws here, and any rows after it are not
                    // started.
                    th.Name = dr["SiteID"].ToString() + "~" + Convert.ToInt32(dr["PollId"].ToString());
                    threadsList.Add(th);
                    th.Start(dr);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                Thread.CurrentThread.Abort();
            }

        }

        /// <param name="o"></param>
        private void ProcessTCPRequestForReprice(Object o)
        {
            try
            {
                DataSet dsSchedulerRequest = (DataSet)o;
                foreach (DataRow dr1 in dsSchedulerRequest.Tables[4].Rows)
                {
                    Connections objSchedulerTCP = new Connections();

                    // The filter is set on the table's shared DefaultView. The view's first row is
                    // therefore the first table 4 row for this site, and its columns 34 and 4 are
                    // used as zone name and user name.
                    DataView dv = dsSchedulerRequest.Tables[4].DefaultView;
                    dv.RowFilter = " SiteId = " + dr1["siteid"].ToString();
                    GetRepriceValues(dv[0][34].ToString());

                    DataSet dsSiteStatus = new DataSet();
                    SqlParameter[] sqlSPArr = new SqlParameter[3];
                    sqlSPArr[0] = new SqlParameter("@UserName", SqlDbType.VarChar, 500);
                    sqlSPArr[0].Value = dv[0][4].ToString();
                    sqlSPArr[1] = new SqlParameter("@ZoneName", SqlDbType.VarChar, 500);
                    sqlSPArr[1].Value = dv[0][34].ToString();
                    sqlSPArr[2] = new SqlParameter("@SiteId", SqlDbType.VarChar, 500);
                    sqlSPArr[2].Value = dr1["siteid"].ToString();
                    dsSiteStatus = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_SiteStatusToUpdatePrice", sqlSPArr);
                    // A reprice thread starts only when the status query returns a non-empty first
                    // cell that is not "PASS" in any letter case. An empty result or "pass" counts
                    // as already done.
                    if (dsSiteStatus.Tables.Count > 0
                        && dsSiteStatus.Tables[0].Rows.Count > 0
                        && dsSiteStatus.Tables[0].Rows[0][0] != null && dsSiteStatus.Tables[0].Rows[0][0].ToString() != ""
                        && dsSiteStatus.Tables[0].Rows[0][0].ToString().ToUpper() != "PASS")
                    {
                        Thread th = new Thread(new ParameterizedThreadStart(objSchedulerTCP.SchedulerMultipleRequestForReprice));
                        th.Name = dr1["siteid"].ToString() + "~" + Convert.ToInt32(dr1["PollId"].ToString());
                        threadsList.Add(th);
                        th.Start(dr1);
                    }
                    else
                    {
                        lock (CommonClass.lockerPollLastResult)
                        {
                        // The matching rows are collected with ToList before Delete is called, so
                        // the table is not changed while the query is still reading it.
                        CommonClass.dtSchedulerPollLastResult.AsEnumerable().
                            Where(r => r.Field<int>("PollID").ToString() == dr1["PollID"].ToString() && r.Field<string>("SiteID") == dr1["SiteID"].ToString()).
                            ToList().
                            ForEach(row => row.Delete());
                        }
                    }
                   
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }

        }

        /// <summary>
        /// The parameter shadows the static sZoneName, so the zone passed in is what gets queried.
        /// The result is stored only in the static sReprcValues.
        /// </summary>
        private void GetRepriceValues(string sZoneName)
        {
            try
            {
                DataSet dsResult = new DataSet();

                SqlParameter PM1 = new SqlParameter("@nZoneName", SqlDbType.NVarChar, 100);
                PM1.Value = sZoneName;

                // This overload takes parameter values rather than a CommandType, unlike the other
                // ExecuteDataset calls in this class.
                dsResult = SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetRepriceValues", new object[] { PM1 });

                if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                {
                    if (dsResult.Tables[0].Rows[0][0] != null && dsResult.Tables[0].Rows[0][0].ToString() != string.Empty)
                    {
                        sReprcValues = dsResult.Tables[0].Rows[0][0].ToString();
                    }
                }
            }
            catch (Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Prints every scheduled report row with one local CommonClass. It writes a single
        /// poll-log entry for the whole batch, then handles reports linked to another poll.
        /// </summary>
        private void ProcessPrintReportRequests(Object o)
        {
            // This local instance shadows the field, so report printing never touches the
            // connection settings of a serial request.
            CommonClass objClsCommon = new CommonClass();
            try
            {
                DataTable dsSchedulerRequest = (DataTable)o;

                foreach (DataRow dr in dsSchedulerRequest.Rows)
                {
                    objClsCommon.InitializePrintReportProperty(dr);
                    objClsCommon.PrintScheduleReports();
                }
                // Success is logged only after every row has printed. A failure on any row skips
                // straight to the failure log entry.
                objClsCommon.IsProcessSuccessful = true;
                objClsCommon.UpdateSchedulerPollLog();
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(true);
            }
            catch (Exception ex)
            {
                objClsCommon.IsProcessSuccessful = false;
                objClsCommon.UpdateSchedulerPollLog();
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Processes serial and modem requests one row at a time, because a single port is opened
        /// and closed per request inside StartSerailPortRequests.
        /// </summary>
        private void ProcessSerialPortRequests(DataSet dsSerialPortRequests)
        {
            try
            {

                foreach (DataRow dr in dsSerialPortRequests.Tables[1].Rows)
                {
                    if (dr["LinkToAnother"].ToString().Equals("1"))
                    {
                        DataRow[] drAfterSuccessPoll = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + dr["LinkNext"].ToString());
                        if (drAfterSuccessPoll.Length > 0)
                        {
                            dr["ReportParameters"] = drAfterSuccessPoll[0]["ReportParameters"];
                            dr["AfterSuccess"] = drAfterSuccessPoll[0]["AfterSuccess"];
                            dr["CalculateMPG"] = drAfterSuccessPoll[0]["CalculateMPG"];
                        }
                    }
                    // Reprice rows first ask the database whether the site still needs updating.
                    // All other processes go straight to the serial request.
                    if (dr["Process"].ToString() == "Reprice")
                    {
                        DataSet dsSiteStatus = new DataSet();
                        SqlParameter[] sqlSPArr = new SqlParameter[3];
                        sqlSPArr[0] = new SqlParameter("@UserName", SqlDbType.VarChar, 500);
                        sqlSPArr[0].Value = dr["UserName"].ToString();
                        sqlSPArr[1] = new SqlParameter("@ZoneName", SqlDbType.VarChar, 500);
                        sqlSPArr[1].Value = dr["ZoneName"].ToString();
                        sqlSPArr[2] = new SqlParameter("@SiteId", SqlDbType.VarChar, 500);
                        sqlSPArr[2].Value = dr["SiteID"].ToString();
                        dsSiteStatus = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_SiteStatusToUpdatePrice", sqlSPArr);
                        if (dsSiteStatus.Tables.Count > 0
                            && dsSiteStatus.Tables[0].Rows.Count > 0
                            && dsSiteStatus.Tables[0].Rows[0][0] != null && dsSiteStatus.Tables[0].Rows[0][0].ToString() != ""
                            && dsSiteStatus.Tables[0].Rows[0][0].ToString().ToUpper() != "PASS")
                        {
                            // The static zone is updated only for reprice rows that proceed,
                            // because DoReprice reads it when fetching reprice values.
                            sZoneName = dr["ZoneName"].ToString();
                            StartSerailPortRequests(dr);
                        }
                        else
                        {
                            lock (CommonClass.lockerPollLastResult)
                            {
                            // A site already reporting PASS has its last-result entry removed
                            // instead of being processed.
                            CommonClass.dtSchedulerPollLastResult.AsEnumerable().
                                Where(r => r.Field<int>("PollID").ToString() == dr["PollID"].ToString() && r.Field<string>("SiteID") == dr["SiteID"].ToString()).
                                ToList().
                                ForEach(row => row.Delete());
                            }
                        }
                    }
                    else
                    {
                        StartSerailPortRequests(dr);
                    }
                    // Pauses between rows for the number of milliseconds in the T5000 app setting.
                    Thread.Sleep(System.Convert.ToInt32(ConfigurationManager.AppSettings["T5000"].ToString()));
                }
            }
            catch
            {
                throw;
            }
           
        }

        /// <summary>
        /// Runs one serial request with retries, then records the outcome in the poll log and
        /// triggers any linked reports.
        /// </summary>
        private void StartSerailPortRequests(DataRow drRequestParam)
        {
            
            try
            {
                // Must run before the loop so that objClsCommon and the card and site helpers all
                // share the settings of this row.
                CreateNewObjects(drRequestParam);
                // The body always runs at least once. Each failed attempt uses up one retry: with
                // Retries at 3, there are at most three attempts, and a success exits early
                // through break.
                do
                {
                    try
                    {
                        objClsCommon.FlushPropertyValues();
                        SerialportConnection();
                        break;
                    }
                    catch (Exception ex)
                    {
                        // The generic error text is reworded before it is logged. The port is
                        // closed so the next attempt can reopen it.
                        objClsCommon.FormatErrrMessage(ex.Message.Replace("Error in the application.", "Product price not updated successfully."));
                        objClsCommon.ClosePort();
                        objClsCommon.Retries -= 1;
                        if (objClsCommon.ConnectionType.Equals("MODEM"))
                        {
                            // Modem attempts wait ModemConnectionSleepTime milliseconds before
                            // retrying.
                            Thread.Sleep(System.Convert.ToInt32(ConfigurationManager.AppSettings["ModemConnectionSleepTime"].ToString()));
                        }
                    }
                } while (objClsCommon.Retries > 0);
                // When polling fails after all retries and ImportPollData is set, the poll
                // transaction data is still inserted.
                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling"))
                {
                    objClsCommon.InsertPollTransData();
                }
                objClsCommon.UpdateSchedulerPollLog();
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(true);
            }
            catch (Exception ex)
            {
                objClsCommon.HandleScheduleException(ex.Message);
            }
            finally
            {
                // Runs whatever the outcome, so every request's log ends with the stop marker.
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
            }
        }

        /// <param name="drRequestParam"></param>
        private void CreateNewObjects(DataRow drRequestParam)
        {
            try
            {
                // This local shadows the field. The assignment through CLSCommon below is what
                // replaces the field value.
                CommonClass objClsCommon = new CommonClass();
                objClsCommon.InitializeSchedulerConnectionProperty(drRequestParam);
                CLSCommon = objClsCommon;
                objCardBackup.CLSCommon = objClsCommon;
                objCardUpdate.CLSCommon = objClsCommon;
                objSiteBackup.CLSCommon = objClsCommon;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens the site link over modem or COM port, performs the requested process, and then
        /// sends bye and closes the port. IsProcessSuccessful reports whether any exception
        /// escaped.
        /// </summary>
        private void SerialportConnection()
        {
            // A new Connections per attempt bound to the current objClsCommon, separate from the
            // objConnections field.
            Connections objConnections = new Connections();
            objConnections.CLSCommon = objClsCommon;
            bool bIsFscSame = false;
            bool isATGSame=false;
            String sIsSuccess = String.Empty;
            bool isProcessFailed = false;
            try
            {
                if (objClsCommon.ConnectionType.Equals("MODEM"))
                {
                    objConnections.ConnectToSiteFscPhone();
                }
                else
                {
                    objConnections.connectToFSCCOM();
                }
                // bIsFscSame is only ever false here, so the switch body runs once per call.
                do
                {
                    // A Process value not listed below does nothing and is still treated as a
                    // success, followed by bye and close.
                    switch (objClsCommon.Process)
                    {
                        case "Polling":
                            objClsCommon.DoTransactions();
                            Connections.isSuccess = true;
                            if (objClsCommon.ClearTransAfterPoll)
                            {
                                objClsCommon.ClearTransactionsAfterPoll();
                            }
                            if (objClsCommon.UpdateCardAfterPoll && !objClsCommon.DisableCardUpdate)
                            {
                                try
                                {
                                    // sIsPollCardUpdate is "0" while the card update runs and "1"
                                    // once it completes.
                                    Connections.sIsPollCardUpdate = "0";
                                    objCardUpdate.ConnectSiteForCardUpdate();
                                    Connections.sIsPollCardUpdate = "1";
                                }
                                catch (Exception ex)
                                {
                                    throw;
                                }
                            }
                            if (objClsCommon.PollTankGauge && objClsCommon.GaugeType > 0)
                            {
                                try
                                {
                                    // Marks that the gauge branch sends its own bye and closes the
                                    // port. This makes the shared bye/close after the loop skip.
                                    isATGSame = true;
                                    // Waits T3000 milliseconds before switching to the tank gauge.
                                    Thread.Sleep(System.Convert.ToInt32(ConfigurationManager.AppSettings["T3000"].ToString()));
                                    Connections.sIsPollGauge = "0";
                                    PollGauge();

                                    objResultData = objClsCommon.SendByeCommand();
                                    objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                                    objClsCommon.ClosePort();
                                    Connections.sIsPollGauge = "1";
                                }
                                catch (Exception ex)
                                {
                                    // Records the gauge failure as text: a bool joined with a
                                    // string gives "False;", so PollID 12 yields "False;12".
                                    Connections.isGaugeSucessAfterFSC = false + ";" + objClsCommon.PollID;
                                    throw;
                                }
                            }
                            break;

                        case "UpdateCard":
                            objCardUpdate.ConnectSiteForCardUpdate();
                            Connections.isSuccess = true;
                            break;

                        case "BackupCard":
                            objCardBackup.ConnectSiteForCardBackup();
                            Connections.isSuccess = true;
                            break;

                        case "BackupSystem":
                            objSiteBackup.ConnectSiteForSiteBackup();
                            Connections.isSuccess = true;
                            break;

                        case "Reprice":
                            RePrice obj = new RePrice();
                            // DoReprice returns false when any site response starts with the
                            // negative marker. That result sets both the static flag and
                            // sIsSuccess.
                            if (DoReprice(objClsCommon.SiteID))
                            {
                                Connections.isSuccess = true;
                                sIsSuccess = "true";
                            }
                            else
                            {
                                Connections.isSuccess = false;
                                sIsSuccess = "false";
                            }
                            break;
                    }
                } while (bIsFscSame);
                // Without a tank-gauge poll, bye is sent here, except for BackupSystem, and the
                // port is always closed.
                if (!isATGSame)
                {
                    if (!objClsCommon.Process.Equals("BackupSystem"))
                    {
                        objResultData = objClsCommon.SendByeCommand();
                        objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                    }
                    objClsCommon.ClosePort();
                }
                // Raised only after the port is closed. The failed reprice then reaches the retry
                // loop as an exception and consumes a retry.
                if (sIsSuccess == "false")
                {
                    throw new ApplicationException();
                }
            }
            catch (ApplicationException)
            {
                isProcessFailed = true;
                throw;
            }
            catch
            {
                isProcessFailed = true;
                throw;
            }
            finally
            {
                // Sets the outcome read later by StartSerailPortRequests. Any exception counts as
                // a failure.
                if (isProcessFailed)
                {
                    objClsCommon.IsProcessSuccessful = false;
                }
                else
                {
                    objClsCommon.IsProcessSuccessful = true;
                }
            }
        }


       /// <summary>
       /// Sends one price command per reprice entry ending in upper-case T, then a closing command.
       /// It returns false if any site reply was negative, and it records the zone/site outcome in
       /// the static strings.
       /// </summary>
       public bool DoReprice(string sSIteId)
        {
            bool bReturnValue = true;
            try
            {
                // Reloads sReprcValues for the static zone, so a value from an earlier request
                // remains in use if the query returns nothing.
                GetRepriceValues(sZoneName);

                string[] tankID;
                string sMessage, sSample, sCheckSum;
                int i;
                string sResult;
                tankID = sReprcValues.Split(',');

                // The position counter starts at 1 and advances for every entry, sent or not. For
                // "12T,34F,56T", commands go out for "12" at position 1 and "56" at position 3.
                i = 1;
                RePrice objRePrice = new RePrice();
                string Comm_Message = sReprcValues;

                foreach (string str in tankID)
                {
                    if (str.EndsWith("t".ToUpper()))
                    {

                        // Drops the trailing T, so "12T" sends "12".
                        sSample = str.Substring(0, str.Length - 1);

                        sMessage = System.Convert.ToChar(2) + "PPRD...." + System.Convert.ToChar(28) + i + System.Convert.ToChar(28) + System.Convert.ToChar(28) + System.Convert.ToChar(28) + sSample
                            + System.Convert.ToChar(28) + System.Convert.ToChar(28) + System.Convert.ToChar(28) + System.Convert.ToChar(28) + System.Convert.ToChar(28) + System.Convert.ToChar(28)
                            + System.Convert.ToChar(28) + System.Convert.ToChar(28) + System.Convert.ToChar(28) + System.Convert.ToChar(3);

                        // The checksum is computed over the message without its first character
                        // and is appended before the two trailing characters.
                        sCheckSum = objClsCommon.CalculateCheckSum(sMessage.Remove(0, 1));
                        sMessage = sMessage + sCheckSum + System.Convert.ToChar(13) + System.Convert.ToChar(10);

                        objClsCommon.SendCommand(sMessage);
                        // Reads the reply up to ">". A reply beginning with the same leading
                        // character followed by N marks the reprice as failed, but the remaining
                        // entries are still sent.
                        objResultData = objClsCommon.WaitForReprice(">");
                        if (objResultData.ToString().StartsWith(Convert.ToChar(2) + "N"))
                        {
                            bReturnValue = false;
                        }
                        Console.WriteLine(objResultData);
                        System.Threading.Thread.Sleep(200);
                    }
                    i++;

                    System.Threading.Thread.Sleep(200);
                }
                // After all entries, sends the sCmdDwnPct command with a line ending and waits for
                // the prompt again.
                objClsCommon.SendCommand(CommonClass.sCmdDwnPct + "\r\n");
                objResultData = objClsCommon.WaitForReprice(">");
                Console.WriteLine(objResultData);
                // Replacing both cases of t with F leaves the length unchanged. The Length > 1
                // checks below therefore only test that more than one character of reprice values
                // was loaded.
                string sUpdatedList = Comm_Message.Replace('t', 'F').Replace('T', 'F');

                if (objClsCommon.IsPollSuccess && sUpdatedList.Length > 1)
                {
                    // The list is reset before the check, so after a successful poll it holds just
                    // this pair, for example "Z1/7,".
                    Comm_UpdatedSites = string.Empty;
                    if (!Comm_UpdatedSites.Contains(sZoneName + "/" + sSIteId + ","))
                    {
                        Comm_UpdatedSites = Comm_UpdatedSites + sZoneName + "/" + sSIteId + ",";
                    }
                }
                // Reset on every call, so after a failed poll it holds only "zone/False,".
                Comm_Zname = string.Empty;
                if (!objClsCommon.IsPollSuccess && sUpdatedList.Length > 1)
                {
                    string sPriceControlFailedSites;
                    sPriceControlFailedSites = sZoneName + "/" + "False" + ",";
                    Comm_Zname += sPriceControlFailedSites;

                }
               
                return bReturnValue;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Polls the tank gauge through the site's pass-through port when the site has a gauge
        /// configured. If the port was left enabled on failure, it is disabled.
        /// </summary>
        private void PollGauge()
        {
            ATGPoll objATGPoll = new ATGPoll();
            try
            {
                bool isGaugeExists = false;
                objATGPoll.CLSCommon = objClsCommon;
                // The out flag decides whether polling happens. Table 1 of the result becomes the
                // list of commands sent to the gauge.
                DataSet dsSiteGaugeInfoToPoll = objATGPoll.GetSiteGaugeInfoToPollGauge(out isGaugeExists);
                if (isGaugeExists)
                {
                    objATGPoll.ATGCommands = dsSiteGaugeInfoToPoll.Tables[1];
                    objATGPoll.EnablePassThroughPort();
                    objATGPoll.DoATGPoll();
                    objATGPoll.DisablePassThroughPort();
                
                }
            }
            catch
            {
                // Disables the pass-through port only if it was enabled, then rethrows so
                // SerialportConnection records the failure.
                if (objClsCommon.IsPassThroughPortEnabled)
                {
                    objATGPoll.DisablePassThroughPort();
                }
                throw;
            }
        }
    }
}
