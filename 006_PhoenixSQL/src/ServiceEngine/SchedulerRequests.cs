/*
 * Repeatedly fetches scheduler requests from a stored procedure and dispatches each batch. Phone,
 * print-report and reprice requests go to new threads, while serial-port requests run one after
 * another on the calling thread. For each serial request, a fresh CommonClass is built from the
 * row and handed to the card and site helpers. The code then connects by modem or COM port and
 * runs the step chosen by the row's Process value, retrying on failure, before writing the poll
 * log. Reprice requests run only when a status procedure does not report PASS, and DoReprice turns
 * a zone's stored price list into framed commands. Static fields shared across threads carry the
 * zone name, price values, result strings and the list of started worker threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Data;
using DataBaseLayer;
using System.Configuration;
using CommonServices;
using System.Timers;
using System.Data.SqlClient;
using System.Management;


namespace ServiceEngine
{
    /// <summary>
    /// Serial requests reuse the instance fields and replace objClsCommon for each row, so they run
    /// in sequence on the thread that calls StartRequest.
    /// </summary>
    public class SchedulerRequests
    {
        #region DataMembers
        DataTable dtRequests = new DataTable();
        /// <summary>
        /// The CommonClass for the serial request in progress. CreateNewObjects replaces it for
        /// each row, and SerialportConnection, DoReprice and PollGauge all read whichever instance
        /// is current.
        /// </summary>
        CommonClass objClsCommon = new CommonClass();
        StringBuilder sFSCOutput = new StringBuilder();
        StringBuilder objResultData = new StringBuilder();
        Connections objConnections = new Connections();
        /// <summary>
        /// The card update, card backup and site backup helpers are created once. They receive the
        /// current CommonClass from CreateNewObjects before each serial request.
        /// </summary>
        CardUpdate objCardUpdate = new CardUpdate();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        CardBackupRestore objCardBackup = new CardBackupRestore();
        SiteBackupRestore objSiteBackup = new SiteBackupRestore();
        /// <summary>
        /// Static, so it collects threads from every instance. Each phone and reprice worker is
        /// added here before it starts, named as site id, a tilde and the poll id, for example
        /// "17~42".
        /// </summary>
        public static List<Thread> threadsList = new List<Thread>();
        /// <summary>
        /// Comma-separated price entries for a zone. GetRepriceValues writes it from any thread and
        /// DoReprice reads it; a lookup with an empty result leaves the previous value in place.
        /// </summary>
        public static string sReprcValues = string.Empty;
        /// <summary>
        /// The zone DoReprice uses to fetch prices. It is set from column 34 of the first serial
        /// row in StartRequest, and from each serial reprice row that passes the status check.
        /// </summary>
        public static string sZoneName = string.Empty;
        /// <summary>
        /// Reset on each DoReprice call, then set to "zone/False," when the poll did not succeed.
        /// </summary>
        public static string Comm_Zname = string.Empty;
        /// <summary>
        /// Set by DoReprice to "zone/site," for the last successful reprice. It is cleared first,
        /// so it holds at most one pair.
        /// </summary>
        public static string Comm_UpdatedSites = string.Empty;
        public static DataTable dtStatus = new DataTable();
        ATGInventory objATGInventory = new ATGInventory();
        ATGDelivery objATGDelivery = new ATGDelivery();
        ATGAlarms objATGAlarms = new ATGAlarms();
        ATGPoll objATGPoll = new ATGPoll();
        #endregion

        /// <summary>
        /// Write-only. CreateNewObjects uses it to swap in the CommonClass built for the current
        /// row.
        /// </summary>
        public CommonClass CLSCommon
        {
            set { objClsCommon = value; }
        }
        /// <summary>
        /// Runs until one fetch returns no rows in tables 0, 1, 2 and 4; table 3 is not counted.
        /// Phone, print and reprice work is handed to new threads and not awaited, but serial rows
        /// run inline. The next fetch therefore happens only after every serial row of the batch is
        /// done.
        /// </summary>
        public void StartRequest()
        {
            try
            {
                while (true)
                {
                  
                    DataSet dsRequest = new DataSet();
                    // As the code uses them, table 0 feeds ProcessTCPRequests, 1 feeds
                    // ProcessSerialPortRequests, 2 feeds ProcessPrintReportRequests, 3 is searched
                    // by Poll_ID for linked rows, and 4 feeds ProcessTCPRequestForReprice.
                    dsRequest = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetSchedulerRequests");

                    if (dsRequest.Tables[0].Rows.Count == 0 && dsRequest.Tables[1].Rows.Count == 0 && dsRequest.Tables[2].Rows.Count == 0 && dsRequest.Tables[4].Rows.Count == 0)
                        break;
                    // Registers the rows before any worker starts, so each has a last-result
                    // entry. An exception here ends the loop through the catch below.
                    AddRequestForLastResultDatatable(dsRequest);
                    if (dsRequest.Tables[0].Rows.Count > 0)
                    {
                        Thread oThreadTCPConnection = new Thread(new ParameterizedThreadStart(ProcessTCPRequests));
                        // The whole DataSet is passed because linked rows need table 3.
                        oThreadTCPConnection.Start(dsRequest);
                    }

                    if (dsRequest.Tables[2].Rows.Count > 0)
                    {
                        Thread oThreadPrintReportConnection = new Thread(new ParameterizedThreadStart(ProcessPrintReportRequests));
                        // Only table 2 is passed; the report worker needs nothing else.
                        oThreadPrintReportConnection.Start(dsRequest.Tables[2]);
                    }
                    
                    if (dsRequest.Tables[4].Rows.Count > 0)
                    {
                        Thread oThreadTCPConnectionReprice = new Thread(new ParameterizedThreadStart(ProcessTCPRequestForReprice));
                        // Receives the same DataSet instance the phone thread is reading, but uses
                        // only table 4.
                        oThreadTCPConnectionReprice.Start(dsRequest);
                    }
                    
                    if (dsRequest.Tables[1].Rows.Count > 0)
                    {
                        // Column 34 of the first serial row is taken as the zone name. When it is
                        // empty, sZoneName keeps its earlier value.
                        if (dsRequest.Tables[1].Rows[0][34] != null && dsRequest.Tables[1].Rows[0][34].ToString() != string.Empty)
                        {
                            sZoneName = dsRequest.Tables[1].Rows[0][34].ToString();//Store Ready updation Purpose
                        }
                        // Runs on this thread and blocks the loop. An exception from it is logged
                        // below and stops all further fetching.
                        ProcessSerialPortRequests(dsRequest);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "StartRequest()");
            }
            finally
            {
                // Reset even when the loop ends through an exception.
                CommonClass.bSchdulerRequestStarted = false; // To know all the scheduled were processed.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Appends one row per phone, serial and reprice request to the static
        /// CommonClass.dtSchedulerPollLastResult, creating its three columns on first use.
        /// Print-report rows get no entry, and Status starts as DBNull. The three one-second sleeps
        /// add about three seconds to every batch.
        /// </summary>
        private void AddRequestForLastResultDatatable(DataSet dsRequest)
        {
            try
            {
                DataColumn dcPoll = new DataColumn("PollID", typeof(Int32));
                DataColumn dcSiteID = new DataColumn("SiteID", typeof(string));
                DataColumn dcStatus = new DataColumn("Status", typeof(bool));
                System.Threading.Thread.Sleep(1000);
                // The check runs on every batch, but the columns are added only the first time,
                // since the static table is kept between batches.
                if (!CommonClass.dtSchedulerPollLastResult.Columns.Contains("PollID"))
                {
                    CommonClass.dtSchedulerPollLastResult.Columns.Add(dcPoll);
                    CommonClass.dtSchedulerPollLastResult.Columns.Add(dcSiteID);
                    CommonClass.dtSchedulerPollLastResult.Columns.Add(dcStatus);
                }

                System.Threading.Thread.Sleep(1000);
                foreach (DataRow drPhone in dsRequest.Tables[0].Rows)
                {
                    DataRow drResult = CommonClass.dtSchedulerPollLastResult.NewRow();
                    // The ids are written as strings and the DataRow converts them to the column
                    // types. A PollID that is not an integer therefore throws and aborts the
                    // batch.
                    drResult["PollID"] = drPhone["PollID"].ToString();
                    drResult["SiteID"] = drPhone["SiteID"].ToString();
                    drResult["Status"] = DBNull.Value;
                    CommonClass.dtSchedulerPollLastResult.Rows.Add(drResult);
                }
                System.Threading.Thread.Sleep(1000);
                foreach (DataRow drSerialPort in dsRequest.Tables[1].Rows)
                {
                    DataRow drResult = CommonClass.dtSchedulerPollLastResult.NewRow();
                    drResult["PollID"] = drSerialPort["PollID"].ToString();
                    drResult["SiteID"] = drSerialPort["SiteID"].ToString();
                    drResult["Status"] = DBNull.Value;
                    CommonClass.dtSchedulerPollLastResult.Rows.Add(drResult);
                }

                foreach (DataRow drSerialPortReprice in dsRequest.Tables[4].Rows)
                {
                    DataRow drPriceResult = CommonClass.dtSchedulerPollLastResult.NewRow();
                    drPriceResult["PollID"] = drSerialPortReprice["PollID"].ToString();
                    drPriceResult["SiteID"] = drSerialPortReprice["SiteID"].ToString();
                    drPriceResult["Status"] = DBNull.Value;
                    CommonClass.dtSchedulerPollLastResult.Rows.Add(drPriceResult);
                }
                
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "AddRequestForLastResultDatatable()");
                throw;
            }
        }

        /// <summary>
        /// Starts one worker thread per row of table 0 and does not wait for them. Each worker has
        /// its own Connections running SchedulerMultipleRequest on that row.
        /// </summary>
        private void ProcessTCPRequests(object o)
        {
            try
            {
                DataSet dsPhoneRequests = (DataSet)o;

                foreach (DataRow dRow in dsPhoneRequests.Tables[0].Rows)
                {
                    // For a linked row, the first table 3 row whose Poll_ID equals LinkNext
                    // supplies ReportParameters, AfterSuccess and CalculateMPG, overwriting the
                    // row's own values. With no match, drPoll[0] throws; the exception is logged
                    // and the rest of the batch is not started.
                    if (dRow["LinkToAnother"].ToString().Equals("1"))
                    {
                        DataRow[] drPoll = dsPhoneRequests.Tables[3].Select("Poll_ID=" + dRow["LinkNext"].ToString());
                        dRow["ReportParameters"] = drPoll[0]["ReportParameters"];
                        dRow["AfterSuccess"] = drPoll[0]["AfterSuccess"];
                        dRow["CalculateMPG"] = drPoll[0]["CalculateMPG"];

                    }

                    Connections oConnectionsPhone = new Connections();
                    Thread oThread = new Thread(new ParameterizedThreadStart(oConnectionsPhone.SchedulerMultipleRequest));
                    // Convert.ToInt32 normalises the poll id, so "007" becomes 7 and the name is
                    // "17~7". A non-integer id throws before the thread starts.
                    oThread.Name = dRow["SiteID"].ToString() + "~" + (Convert.ToInt32(dRow["PollId"].ToString()));
                    threadsList.Add(oThread);
                    oThread.Start(dRow);
                }
            }

            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ProcessTCPRequests()");
            }
            finally
            {
                Thread.CurrentThread.Abort();

            }
        }

        /// <summary>
        /// Handles table 4. For each row it loads the zone's prices and asks
        /// stp_SiteStatusToUpdatePrice for the site's status. It starts a
        /// SchedulerMultipleRequestForReprice thread only when that status is non-empty and not
        /// PASS.
        /// </summary>
        private void ProcessTCPRequestForReprice(object o)
        {
            try
            {
                DataSet dspriceRequests = (DataSet)o;

                foreach (DataRow drReq in dspriceRequests.Tables[4].Rows)
                {

                    Connections oConnectionsPhone = new Connections();
                    #region Poll window fix
                    DataView dvPriceRequests = dspriceRequests.Tables[4].DefaultView;
                    // Filters the table's shared DefaultView to this site's rows; the filter has
                    // no quotes, so the site id is read as a number. Row 0 of the view is the
                    // first such row and supplies column 34 as zone and column 4 as user name.
                    dvPriceRequests.RowFilter = " SiteId = " + drReq["siteid"].ToString();
                    // Stores the zone's prices in the static sReprcValues, which every other
                    // thread shares.
                    GetRepriceValues(dvPriceRequests[0][34].ToString());
                    DataSet _dsUpdateStatus = new DataSet();
                    SqlParameter[] arParms = new SqlParameter[3];
                    arParms[0] = new SqlParameter("@UserName", SqlDbType.VarChar, 500);
                    arParms[0].Value = dvPriceRequests[0][4].ToString();
                    arParms[1] = new SqlParameter("@ZoneName", SqlDbType.VarChar, 500);
                    arParms[1].Value = dvPriceRequests[0][34].ToString();
                    arParms[2] = new SqlParameter("@SiteId", SqlDbType.VarChar, 500);
                    arParms[2].Value = drReq["siteid"].ToString();
                    // The same status procedure that ProcessSerialPortRequests calls for serial
                    // reprice rows.
                    _dsUpdateStatus = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_SiteStatusToUpdatePrice", arParms);
                    #endregion
                    // The first cell of the first result table decides. "FAIL" starts the thread,
                    // while "Pass" in any case, or an empty or missing result, does not.
                    if (_dsUpdateStatus.Tables.Count > 0 && _dsUpdateStatus.Tables[0].Rows.Count > 0 && _dsUpdateStatus.Tables[0].Rows[0][0] != null && _dsUpdateStatus.Tables[0].Rows[0][0].ToString() != "" && _dsUpdateStatus.Tables[0].Rows[0][0].ToString().ToUpper() != "PASS")
                    {
                        Thread oThread = new Thread(new ParameterizedThreadStart(oConnectionsPhone.SchedulerMultipleRequestForReprice));
                        oThread.Name = drReq["siteid"].ToString() + "~" + (Convert.ToInt32(drReq["PollId"].ToString()));
                        threadsList.Add(oThread);
                        oThread.Start(drReq);
                    }
                }
            }

            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ProcessTCPRequestForReprice()");
                // Any exception skips the remaining reprice rows of this batch.
                Console.Write(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Fills sReprcValues from stp_GetRepriceValues for the given zone. Only a non-empty first
        /// cell overwrites it, so a zone with no values leaves the previous zone's list. Errors are
        /// logged and rethrown.
        /// </summary>
        private void GetRepriceValues(string sZoneName)
        {
            try
            {
                DataSet _dsRepriceUpdate = new DataSet();
                SqlParameter arrpparms = new SqlParameter("@nZoneName", SqlDbType.NVarChar, 100);
                arrpparms.Value = sZoneName;
                _dsRepriceUpdate = SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetRepriceValues", arrpparms);
                if (_dsRepriceUpdate.Tables.Count > 0 && _dsRepriceUpdate.Tables[0].Rows.Count > 0 && _dsRepriceUpdate.Tables[0].Rows[0][0] != null && _dsRepriceUpdate.Tables[0].Rows[0][0].ToString() != string.Empty)
                {
                    sReprcValues = _dsRepriceUpdate.Tables[0].Rows[0][0].ToString();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetRepriceValues()");
                throw;
            }
        }

        private void ProcessPrintReportRequests(object o)
        {
            // The reports have their own CommonClass, so the serial requests running beside them
            // cannot swap it.
            CommonClass objClsCommon = new CommonClass();
            try
            {
                // Receives table 2 alone, not the DataSet.
                DataTable dtPhoneRequest = (DataTable)o;
                foreach (DataRow drPrintRequest in dtPhoneRequest.Rows)
                {
                    // Every report uses the one objClsCommon. Properties are re-initialized per
                    // row, and the log is updated only once after all rows are done.
                    objClsCommon.InitializePrintReportProperty(drPrintRequest);
                    objClsCommon.PrintScheduleReports();
                }
                // Success and the poll log cover the whole table at once. If any row throws, the
                // rows after it are skipped, one failure is logged instead, and no linked reports
                // are printed.
                objClsCommon.IsProcessSuccessful = true;
                objClsCommon.UpdateSchedulerPollLog();
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(true);
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ProcessPrintReportRequests()");
                objClsCommon.IsProcessSuccessful = false;
                objClsCommon.UpdateSchedulerPollLog();
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Runs the serial rows one by one on the StartRequest thread, pausing between rows for the
        /// T5000 setting in milliseconds. A missing or non-numeric setting throws. Every exception
        /// is logged and rethrown, which stops the fetch loop.
        /// </summary>
        private void ProcessSerialPortRequests(DataSet dsSerialPortRequests)
        {
            try
            {
                foreach (DataRow drRequest in dsSerialPortRequests.Tables[1].Rows)
                {

                    // Same link lookup as ProcessTCPRequests; a LinkNext with no match in table 3
                    // throws here.
                    if (drRequest["LinkToAnother"].ToString().Equals("1"))
                    {
                        DataRow[] drPoll = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + drRequest["LinkNext"].ToString());
                        drRequest["ReportParameters"] = drPoll[0]["ReportParameters"];
                        drRequest["AfterSuccess"] = drPoll[0]["AfterSuccess"];
                        drRequest["CalculateMPG"] = drPoll[0]["CalculateMPG"];

                    }
                    // Reprice rows read named columns for the status check, unlike the table 4
                    // path, and run only when the status is non-empty and not PASS. Other
                    // processes always run.
                    if (drRequest["Process"].ToString() == "Reprice")
                    {
                        DataSet _dsUpdateStatus = new DataSet();
                        SqlParameter[] arParms = new SqlParameter[3];
                        arParms[0] = new SqlParameter("@UserName", SqlDbType.VarChar , 500);
                        arParms[0].Value = drRequest["UserName"].ToString();
                        arParms[1] = new SqlParameter("@ZoneName", SqlDbType.VarChar,500);
                        arParms[1].Value = drRequest["ZoneName"].ToString();
                        arParms[2] = new SqlParameter("@SiteId", SqlDbType.VarChar, 500);
                        arParms[2].Value = drRequest["SiteID"].ToString();
                        _dsUpdateStatus = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_SiteStatusToUpdatePrice", arParms);
                        if (_dsUpdateStatus.Tables.Count > 0 && _dsUpdateStatus.Tables[0].Rows.Count > 0 && _dsUpdateStatus.Tables[0].Rows[0][0] != null && _dsUpdateStatus.Tables[0].Rows[0][0].ToString() != "" && _dsUpdateStatus.Tables[0].Rows[0][0].ToString().ToUpper() != "PASS")
                        {
                            // Sets the static zone that DoReprice reads when SerialportConnection
                            // reaches the Reprice case for this row.
                            sZoneName = drRequest["ZoneName"].ToString();
                            StartSerailPortRequests(drRequest);
                        }
                    }
                    else
                    {
                        StartSerailPortRequests(drRequest);
                    }

                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T5000"].ToString()));
                }
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ProcessSerialPortRequests()");
                throw;
            }
        }

        /// <summary>
        /// Runs one serial row: it builds a fresh CommonClass, then calls SerialportConnection
        /// until a call returns without throwing or Retries reaches zero. The do-while always makes
        /// one attempt, so Retries 3 gives up to three tries and Retries 0 still gives one. The
        /// poll log is written even after the last retry fails.
        /// </summary>
        private void StartSerailPortRequests(DataRow drRequestParam)
        {
            try
            {
                CreateNewObjects(drRequestParam);
                do
                {
                    try
                    {
                        // Clears values left by the previous attempt before trying again.
                        objClsCommon.FlushPropertyValues();
                        SerialportConnection();
                        break;
                    }
                    catch (System.Exception appEx)
                    {
                        // A reprice failure arrives as an ApplicationException created without a
                        // message, whose default .NET text is "Error in the application.". This
                        // replacement turns that text into the price message; other messages pass
                        // through unchanged.
                        objClsCommon.FormatErrrMessage(appEx.Message.Replace("Error in the application.", "Product price not updated successfully."));
                        objClsCommon.Retries -= 1;
                        // Modem attempts wait for the ModemConnectionSleepTime setting, in
                        // milliseconds, before the next try; other connection types retry at once.
                        if (objClsCommon.ConnectionType.Equals("MODEM"))
                        { Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["ModemConnectionSleepTime"].ToString())); }
                    }
                } while (objClsCommon.Retries > 0);
                // IsProcessSuccessful here is the value set in SerialportConnection's finally
                // block by the last attempt.
                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling"))
                {
                    objClsCommon.InsertPollTransData();
                }
                objClsCommon.UpdateSchedulerPollLog();
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(true);
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "StartSerailPortRequests()");
                // Errors from object creation, the log update or linked report printing land here,
                // not in the retry loop.
                objClsCommon.HandleScheduleException(ex.Message);
            }
            finally
            {
                // Written on every path, after either the log update or the exception handling.
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
            }
        }
        /// <summary>
        /// Builds one CommonClass from the row and makes it current for this class and for the card
        /// update, card backup and site backup helpers, so all of them share the same request
        /// state. If initialisation throws, none of them is switched.
        /// </summary>
        private void CreateNewObjects(DataRow drRequestParam)
        {
            try
            {
                CommonClass objClsCommonParam = new CommonClass();
                objClsCommonParam.InitializeSchedulerConnectionProperty(drRequestParam);
                CLSCommon = objClsCommonParam;
                objCardBackup.CLSCommon = objClsCommonParam;
                objCardUpdate.CLSCommon = objClsCommonParam;
                objSiteBackup.CLSCommon = objClsCommonParam;
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateNewObjects()");
                throw;
            }
        }

        private void SerialportConnection()
        {
            // A local Connections hides the field and is bound to the current CommonClass for this
            // attempt only.
            Connections objConnections = new Connections();
            objConnections.CLSCommon = objClsCommon;
            bool bContinue = false;
            
            bool bReturn = false;
            string strErrors = string.Empty;
            bool isExcep = false;
            try
            {
                //1.	Make the connection (Based on the connection type). 
                //  a.	If its RS232 - Connect to FSC
                //  b.	If its Phone - Connect FCC and FSC
                if (objClsCommon.ConnectionType.Equals("MODEM"))
                {
                    objConnections.ConnectToSiteFscPhone();
                }
                else
                {
                    objConnections.connectToFSCCOM();
                }
                //2.	Send the commands based on the process type.
                //  a.	If its Polling process, connect and Do the required transaction end it wth 'BYE' command
                //  b.	If its Card update Process, connect and backup cards and send it to site.
                //3.	Exit the connection with BYE command send to site.
                do
                {
                    // Each Process value runs one step. A value not listed here does nothing, but
                    // still gets the final BYE and port close below.
                    switch (objClsCommon.Process)
                    {
                        case "Polling":
                            objClsCommon.DoTransactions();
                            // isSuccess is a static on Connections, shared by every instance.
                            Connections.isSuccess = true;
                            if (objClsCommon.ClearTransAfterPoll)
                            {
                                objClsCommon.ClearTransactionsAfterPoll();
                            }
                            if (objClsCommon.UpdateCardAfterPoll && !objClsCommon.DisableCardUpdate)
                            {
                                try
                                {
                                    Connections.sIsPollCardUpdate = "0";//update file purpose
                                    objCardUpdate.ConnectSiteForCardUpdate();
                                    Connections.sIsPollCardUpdate = "1";//update file purpose
                                }
                                catch (System.Exception ex)
                                {
                                    ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SerialportConnection()");
                                    throw;
                                }
                            }
                            if (objClsCommon.PollTankGauge && objClsCommon.GaugeType != 0)
                            {
                                try
                                {
                                    // Set before the gauge poll so the final block skips its BYE
                                    // and close. The site session is ended and the port closed
                                    // here, and PollGauge runs after the T3000 pause.
                                    bReturn = true;
                                    objResultData = objClsCommon.SendByeCommand();
                                    objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                                    objClsCommon.ClosePort();
                                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T3000"].ToString()));
                                   
                                    Connections.sIsPollGauge = "0";//update file purpose
                                    PollGauge();
                                    Connections.sIsPollGauge = "1";//update file purpose
                                }
                                catch (System.Exception ex)
                                {
                                    ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SerialportConnection()");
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
                        // DoReprice returning false is only recorded in strErrors. It is turned
                        // into an exception after the BYE and port close, so the retry loop sees
                        // it with the port already closed.
                        case "Reprice":
                            RePrice obj = new RePrice();
                            //send command to fsc      
                            //sets next price
                            if (!DoReprice(objClsCommon.SiteID))
                            {
                                Connections.isSuccess = false;
                                strErrors = "false";
                            }
                            else
                            {
                                Connections.isSuccess = true;
                                strErrors = "true";
                            }
                            break;
                    }
                } while (bContinue);

                ///Final 'BYE' will be sent - based on flag - To reduce no of 'BYE' on PPD cards
                if (!bReturn)
                {
                    // Reached only when the gauge branch has not already closed the connection.
                    // BackupSystem skips the BYE but still closes the port.
                    if (!objClsCommon.Process.Equals("BackupSystem"))
                    {
                        objResultData = objClsCommon.SendByeCommand();
                        objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                    }
                    objClsCommon.ClosePort();
                }
                if (strErrors == "false")
                {
                    // Raised after the port is closed, so the ApplicationException catch below
                    // only logs and rethrows.
                    throw new ApplicationException();
                }
            }

            catch (System.ApplicationException appEx)
            {
                ExceptionLogging.SaveExceptionToLogXML(appEx, "SEMessages", "SerialportConnection()");
                isExcep = true;
                throw;
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SerialportConnection()");
                // Other failures can happen mid-session, so the port is closed here before
                // rethrowing.
                objClsCommon.ClosePort();
                isExcep = true;
                throw;
            }
            finally
            {
                // Every exit sets IsProcessSuccessful: false after any exception and true
                // otherwise. StartSerailPortRequests reads it after the retries.
                if (isExcep)
                {
                    objClsCommon.IsProcessSuccessful = false;
                }
                else if (!isExcep)
                {
                    objClsCommon.IsProcessSuccessful = true;
                }
            }
        }

        /// <summary>
        /// Sends one price command per entry in the zone's price list, then the sCmdDwnPct command.
        /// It returns false when any price reply starts with character 2 followed by "N", but does
        /// not stop at the first rejection. It reads the static sZoneName and sReprcValues and
        /// writes Comm_UpdatedSites and Comm_Zname.
        /// </summary>
        public bool DoReprice(string sSIteId)
        {
            try
            {
                try
                {
                    bool bReturn = true;
                    GetRepriceValues(sZoneName);
                    // Entries are positional: i counts every entry, sent or not, so each price
                    // keeps its place in the list.
                    String[] arrIndex = sReprcValues.Split(',');
                    int i = 1;
                    RePrice objRePrice = new RePrice();
                    string strTemp;
                    string strCmd, strCheckSum;
                    string strValue = sReprcValues;
                    foreach (string s in arrIndex)
                    {
                        // Only entries ending in upper-case T are sent, without that letter. For
                        // "1.899T,2.099,1.999T" the commands carry 1 with 1.899 and 3 with 1.999,
                        // and entry 2 is skipped. An empty sReprcValues yields one empty entry and
                        // sends nothing.
                        if (s.EndsWith("t".ToUpper()))
                        {
                            strTemp = s.Substring(0, s.Length - 1);
                            //Create Cmd 
                            strCmd = Convert.ToChar(2).ToString() + "PPRD...." +
                                        Convert.ToChar(28).ToString() +
                                        i.ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        strTemp +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(28).ToString() +
                                        Convert.ToChar(3).ToString();
                            // The checksum covers the frame from just after the leading character
                            // 2 through the closing character 3. It is appended before CR and LF.
                            strCheckSum = objClsCommon.CalculateCheckSum(strCmd.Remove(0, 1));
                            strCmd = strCmd + strCheckSum + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
                            objClsCommon.SendCommand(strCmd);  
                            objResultData = objClsCommon.WaitForReprice(">");

                            // A rejected price sets the result to false, but the remaining entries
                            // are still sent.
                            if (objResultData.ToString().StartsWith(Convert.ToChar(2).ToString() + "N"))
                            {
                                bReturn = false;
                            }

                            Console.WriteLine(objResultData);
                            Thread.Sleep(200);
                        }
                       i += 1;
                        Thread.Sleep(200);
                    }
                    objClsCommon.SendCommand(CommonClass.sCmdDwnPct + "\r\n");  // PPD Command
                    objResultData = objClsCommon.WaitForReprice(">");      // PIh Command
                    Console.WriteLine(objResultData);
                    // Replacing t and T with F keeps the length unchanged, so the tests below are
                    // true whenever the price list has two or more characters.
                    string sUpadtedTank = strValue.Replace('t', 'F').Replace('T', 'F');
                    if (objClsCommon.IsPollSuccess == true && sUpadtedTank.Length > 1)
                    {
                        // Cleared first, so after this call it holds only this site's pair, for
                        // example "North/17,".
                        Comm_UpdatedSites = string.Empty;
                        if (!Comm_UpdatedSites.Contains(sZoneName + "/" + sSIteId + ","))
                        {
                            Comm_UpdatedSites = Comm_UpdatedSites + sZoneName + "/" + sSIteId + ",";
                        }
                    }
                    Comm_Zname = string.Empty;
                    // When IsPollSuccess is false it becomes "zone/False,"; otherwise it stays
                    // empty after the reset above.
                    if (objClsCommon.IsPollSuccess == false && sUpadtedTank.Length > 1)
                    {
                        string comZname = sZoneName + "/False,";
                        Comm_Zname = Comm_Zname + comZname;
                    }
                    return bReturn;
                }
                catch (System.Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "DoReprice()");
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "DoReprice()");
                throw;
            }
        }

        private void PollGauge()
        {
            // A local ATGPoll hides the field. The catch block below disables the pass-through
            // port through this one, which enabled it.
            ATGPoll objATGPoll = new ATGPoll();
            try
            {
                bool bGaugeCmdExist = false;
                objATGPoll.CLSCommon = objClsCommon;
                // The out flag reports whether the site has gauge commands; without them nothing
                // is sent and no pass-through port is opened. Table 1 of the result holds the
                // commands.
                DataSet dsGaugeCommands = objATGPoll.GetSiteGaugeInfoToPollGauge(out bGaugeCmdExist);
                if (bGaugeCmdExist)
                {
                    objATGPoll.ATGCommands = dsGaugeCommands.Tables[1];
                    objATGPoll.EnablePassThroughPort();
                    objATGPoll.DoATGPoll();
                    objATGPoll.DisablePassThroughPort();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "PollGauge()");
                if (objClsCommon.IsPassThroughPortEnabled)
                {
                    objATGPoll.DisablePassThroughPort();
                }
                // The exception returns to the Polling case, which logs it again and rethrows it
                // into the retry loop.
                throw;
            }
        }
    }
}
