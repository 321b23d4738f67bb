/*
 * Polls a stored procedure in a loop for scheduled ATG requests and dispatches each batch by
 * channel until a query returns no work. Each result is a DataSet read by table index: 0 socket
 * polls, 1 serial polls, 2 print-report jobs, 3 linked-poll settings, 4 and 5 pass-through socket
 * and serial polls, and 6 the ATG command list. Every poll request is first registered in the
 * shared static last-result table. Socket and print work runs on new threads, while serial work
 * runs one request at a time on the looping thread, so the next query waits for it. Serial
 * requests share the instance fields objClsCommon and objATGPoll, which are replaced for each
 * request before its retry loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using DataBaseLayer;
using System.Threading;
using System.Net.Sockets;
using System.Data.OleDb;
using System.Diagnostics;



namespace ServiceEngine
{
  /// <summary>
  /// One instance drives one StartRequest loop; its fields are not per request, so each serial
  /// request overwrites them in turn, while socket threads read ATGCommands from the same instance.
  /// </summary>
  public  class ATGSchedulerRequests
    {

      /// <summary>
      /// Holds table 6 of the latest query; StartRequest replaces it on every pass, and each
      /// Connections or ATGPoll copies the reference that is current when it is built.
      /// </summary>
      DataTable dtATGCommands = new DataTable();

      /// <summary>
      /// Set by CreateNewObjects or CreateNewObjectsForPassThroughPort before each serial request;
      /// it is null until the first one.
      /// </summary>
      ATGPoll objATGPoll;
      /// <summary>
      /// Replaced per serial request through CLSCommon and given as the same instance to
      /// objATGPoll, so retry counts, port state and success flags written by either side are seen
      /// by both.
      /// </summary>
      CommonClass objClsCommon = new CommonClass();


      public CommonClass CLSCommon
      {
          set
          {
              objClsCommon = value;
          }
      }
      public DataTable ATGCommands
      {
          get { return dtATGCommands; }
          set { dtATGCommands = value; }
      }

      /// <summary>
      /// Static, so shared by all instances; only ProcessSocketRequests adds to it, one named
      /// thread per socket poll, and nothing in this class removes entries.
      /// </summary>
      public static System.Collections.Generic.List<Thread> ATGthreadsList = new List<Thread>();



      
            /// <summary>
            /// Runs until a query returns no rows in tables 0, 1, 2, 4 and 5; tables 3 and 6 are
            /// not checked. Any exception, such as a result with fewer than seven tables, ends the
            /// loop and is written to the console.
            /// </summary>
            public void StartRequest()
            {
                try
                {

                    while (true)
                    {

                        DataSet dsRequest = new DataSet();
                        // The loop has no delay of its own, so the pace of passes is set by this
                        // query and by the serial work below, which runs on this thread.
                        dsRequest = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetATGSchedulerRequests");

                        //-------Service is going to stop---------//
                        if (dsRequest.Tables[0].Rows.Count == 0 
                            && dsRequest.Tables[1].Rows.Count == 0 
                            && dsRequest.Tables[2].Rows.Count == 0
                            && dsRequest.Tables[4].Rows.Count == 0
                            && dsRequest.Tables[5].Rows.Count == 0)
                        {
                            break;
                        }

                        // Registers this pass's requests in the shared last-result table before
                        // any worker for them is started.
                        AddRequestForLastResultDatatable(dsRequest);


                        // Set before any dispatch below, since every worker copies ATGCommands
                        // when it builds its connection object.
                        ATGCommands = dsRequest.Tables[6];

                        #region For Socket Connection Serial Port
                        //Start a separate thread for each process
                        if (dsRequest.Tables[0].Rows.Count > 0)
                        {
                            // The whole DataSet is passed because the worker also needs table 3 to
                            // resolve linked polls.
                            Thread ATGPollRequestThread = new Thread(ProcessSocketRequests);
                            ATGPollRequestThread.Start(dsRequest);
                        }
                        #endregion

                        #region For Socket Connection Pass Through Port
                        //Start a separate thread for each process pass thru port
                        if (dsRequest.Tables[4].Rows.Count > 0)
                        {
                            Thread ATGPollRequestThread = new Thread(ProcessSocketRequestsForPassThroughPort);
                            ATGPollRequestThread.Start(dsRequest);
                        }
                        #endregion

                        // Print jobs need only their own rows, so just table 2 is passed.
                        if (dsRequest.Tables[2].Rows.Count > 0)
                        {
                            Thread PrintScheduleReportThread = new Thread(ProcessPrintReportRequests);
                            PrintScheduleReportThread.Start(dsRequest.Tables[2]);
                        }

                        // Serial requests run synchronously on this thread, one after another, so
                        // the next query does not start until they finish.
                        if (dsRequest.Tables[1].Rows.Count > 0)
                            ProcessSerialPortRequests(dsRequest);

                        #region For Serial Port Pass Through Port
                        if (dsRequest.Tables[5].Rows.Count > 0)
                            ProcessSerialPortRequestsForPassThroughPort(dsRequest);
                        #endregion
                    }
                  
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    // Cleared before Abort, since Abort raises ThreadAbortException and no
                    // statement after it would run.
                    CommonClass.bATGSchdulerRequestStarted = false;
                    Thread.CurrentThread.Abort();
                }
            }
            /// <summary>
            /// Adds a row with PollID, SiteID and an empty Status for each request
            /// </summary>
            /// <param name="dsRequest"></param>
            private void AddRequestForLastResultDatatable(DataSet dsRequest)
            {
                try
                {
                    // Columns are added only when PollID is missing, so the static table keeps one
                    // schema across passes; rows are appended every pass and never removed here.
                    DataColumn dcPollID = new DataColumn("PollID", typeof(System.Int32));
                    DataColumn dcSiteID = new DataColumn("SiteID", typeof(System.String));
                    DataColumn dcStatus = new DataColumn("Status", typeof(System.Boolean));

                    if (!CommonClass.dtATGSchedulerPollLastResult.Columns.Contains("PollID"))
                    {
                        CommonClass.dtATGSchedulerPollLastResult.Columns.Add(dcPollID);
                        CommonClass.dtATGSchedulerPollLastResult.Columns.Add(dcSiteID);
                        CommonClass.dtATGSchedulerPollLastResult.Columns.Add(dcStatus);
                    }

                    #region For Socket Connection
                    // Tables 0, 1, 4 and 5 are registered; print jobs in table 2 get no row.
                    foreach (DataRow drRequestData in dsRequest.Tables[0].Rows)
                    {
                        DataRow drNewRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();
                        // The string is converted by the DataRow into the Int32 PollID column; a
                        // non-integer value throws ArgumentException, which is rethrown to
                        // StartRequest and ends its loop.
                        drNewRow["PollID"] = drRequestData["PollID"].ToString();
                        drNewRow["SiteID"] = drRequestData["SiteID"].ToString();
                        drNewRow["Status"] = DBNull.Value;
                        CommonClass.dtATGSchedulerPollLastResult.Rows.Add(drNewRow);
                    }
                    #endregion

                    #region For Serial Port
                    foreach (DataRow drRequestData in dsRequest.Tables[1].Rows)
                    {
                        DataRow drNewRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();
                        drNewRow["PollID"] = drRequestData["PollID"].ToString();
                        drNewRow["SiteID"] = drRequestData["SiteID"].ToString();
                        drNewRow["Status"] = DBNull.Value;
                        CommonClass.dtATGSchedulerPollLastResult.Rows.Add(drNewRow);
                    }
                    #endregion

                    #region For Socket Connection Pass through
                    foreach (DataRow drRequestData in dsRequest.Tables[4].Rows)
                    {
                        DataRow drNewRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();
                        drNewRow["PollID"] = drRequestData["PollID"].ToString();
                        drNewRow["SiteID"] = drRequestData["SiteID"].ToString();
                        drNewRow["Status"] = DBNull.Value;
                        CommonClass.dtATGSchedulerPollLastResult.Rows.Add(drNewRow);
                    }
                    #endregion

                    #region For Passthrough serialPort
                    foreach (DataRow drRequestData in dsRequest.Tables[5].Rows)
                    {
                        DataRow drNewRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();
                        drNewRow["PollID"] = drRequestData["PollID"].ToString();
                        drNewRow["SiteID"] = drRequestData["SiteID"].ToString();
                        drNewRow["Status"] = DBNull.Value;
                        CommonClass.dtATGSchedulerPollLastResult.Rows.Add(drNewRow);
                    }
                    #endregion
                }
                catch (Exception)
                {
                    throw;
                }
            }

      

            /// <summary>
            /// Thread entry for table 0. The try wraps the whole loop, so an exception on one row,
            /// such as a Select with a malformed filter, stops dispatch of every row after it.
            /// </summary>
            private void ProcessSocketRequests(object o)
            {
                DataSet dsSerialPortRequests = new DataSet();
                try
                {
                    dsSerialPortRequests = (DataSet)o;

                    foreach (DataRow drRequestData in dsSerialPortRequests.Tables[0].Rows)
                    {
                        if (drRequestData["LinkToAnother"].ToString().Equals("1"))
                        {
                            // With LinkToAnother "1", the first table 3 row whose Poll_ID equals
                            // LinkNext (LinkNext 42 gives the filter "Poll_ID=42") overwrites this
                            // request's report parameters, after-success action and MPG flag in
                            // place; with no match the row keeps its own values.
                            DataRow[] drLinkedPolls = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + drRequestData["LinkNext"].ToString());
                            if (drLinkedPolls.Length > 0)
                            {
                                drRequestData["ReportParameters"] = drLinkedPolls[0]["ReportParameters"];
                                drRequestData["AfterSuccess"] = drLinkedPolls[0]["AfterSuccess"];
                                drRequestData["CalculateMPG"] = drLinkedPolls[0]["CalculateMPG"];
                            }
                        }

                        Connections _objConnection = new Connections();
                        _objConnection.ATGCommands = ATGCommands;
                        Thread ATGPollRequestThread = new Thread(_objConnection.StartSocketConnection);
                        // Packs the request into the thread name as SiteID~PollId%Process; site
                        // S1, poll 7 and process Polling give S1~7%Polling.
                        ATGPollRequestThread.Name = drRequestData["SiteID"].ToString() + "~" + drRequestData["PollId"].ToString() + "%" + drRequestData["Process"].ToString();
                        ATGthreadsList.Add(ATGPollRequestThread);
                        ATGPollRequestThread.Start(drRequestData);
                    }
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
                finally
                {
                    // Ends only this dispatcher thread; the connection threads it started keep
                    // running.
                    Thread.CurrentThread.Abort();
                }

            }

            /// <summary>
            /// Same as ProcessSocketRequests but for table 4, and its worker threads are neither
            /// named nor added to ATGthreadsList.
            /// </summary>
            private void ProcessSocketRequestsForPassThroughPort(object o)
            {
                DataSet dsSerialPortRequests = new DataSet();
                try
                {
                    dsSerialPortRequests = (DataSet)o;

                    foreach (DataRow drRequestData in dsSerialPortRequests.Tables[4].Rows)
                    {
                        if (drRequestData["LinkToAnother"].ToString().Equals("1"))
                        {
                            DataRow[] drLinkedPolls = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + drRequestData["LinkNext"].ToString());
                            if (drLinkedPolls.Length > 0)
                            {
                                drRequestData["ReportParameters"] = drLinkedPolls[0]["ReportParameters"];
                                drRequestData["AfterSuccess"] = drLinkedPolls[0]["AfterSuccess"];
                                drRequestData["CalculateMPG"] = drLinkedPolls[0]["CalculateMPG"];
                            }
                        }

                        Connections _objConnection = new Connections();
                        _objConnection.ATGCommands = ATGCommands;
                        Thread ATGPollRequestThread = new Thread(_objConnection.StartSocketConnectionForPassThroughPort);
                        ATGPollRequestThread.Start(drRequestData);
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
            /// Uses a local CommonClass that hides the field, so serial requests' objClsCommon is
            /// untouched. Each row is initialized and printed on the same object, and the log
            /// update and linked-report print run once after the loop, on the state left by the
            /// last row.
            /// </summary>
            private void ProcessPrintReportRequests(object o)
            {
                CommonClass objClsCommon = new CommonClass();
                try
                {
                    DataTable dtPrintReports = (DataTable)o;
                    foreach (DataRow item in dtPrintReports.Rows)
                    {
                        objClsCommon.InitializePrintReportProperty(item);
                        objClsCommon.PrintScheduleReports();
                    }

                    //added to update PHX_ATG_SCHEDULERS_POLL_LOG printed flag
                    objClsCommon.IsProcessSuccessful = true;
                    // IsProcessSuccessful is set true only after every row has printed; on an
                    // exception the catch updates the log without setting it.
                    objClsCommon.UpdateATGSchedulerPollLog();
                    objClsCommon.PrintScheduleReportsIfLinkedToAnother(false);
                }
                catch (Exception ex)
                {
                    objClsCommon.UpdateATGSchedulerPollLog();
                    Console.Write(ex.Message);
                }
                finally
                {
                    Thread.CurrentThread.Abort();
                }
            }

            #region Serial Port
            /// <summary>
            /// Runs on the StartRequest thread, one row at a time, because each call replaces the
            /// shared objClsCommon and objATGPoll.
            /// </summary>
            private void ProcessSerialPortRequests(DataSet dsSerialPortRequests)
            {
                try
                {
                    foreach (DataRow drRequestData in dsSerialPortRequests.Tables[1].Rows)
                    {
                        // Same linked-poll merge from table 3 as ProcessSocketRequests.
                        if (drRequestData["LinkToAnother"].ToString().Equals("1"))
                        {
                            DataRow[] drLinkedPolls = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + drRequestData["LinkNext"].ToString());
                            if (drLinkedPolls.Length > 0)
                            {
                                drRequestData["ReportParameters"] = drLinkedPolls[0]["ReportParameters"];
                                drRequestData["AfterSuccess"] = drLinkedPolls[0]["AfterSuccess"];
                                drRequestData["CalculateMPG"] = drLinkedPolls[0]["CalculateMPG"];
                            }
                        }

                        StartSerailPortRequests(drRequestData);
                    }
                }

                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// The do-while makes at least one attempt even if Retries starts at zero. With Retries
            /// 3 and every attempt failing, three attempts run, each followed by a port close and a
            /// sleep of ModemConnectionSleepTime milliseconds, and the loop ends with Retries at 0.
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
                            SerialportConnection();
                            break;
                        }
                        catch (Exception ex)
                        {
                            objClsCommon.FormatErrrMessage(ex.Message);
                            objClsCommon.ClosePort();
                            objClsCommon.Retries = objClsCommon.Retries - 1;
                            // A missing ModemConnectionSleepTime key makes ToString throw from
                            // inside this catch, which reaches the outer catch and ends the
                            // retries.
                            Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["ModemConnectionSleepTime"].ToString()));
                        }
                    } while (objClsCommon.Retries > 0);

                    // Poll data is inserted only when polling failed, import is enabled and the
                    // process is Polling; the log update and linked-report print below run after
                    // success and failure alike.
                    if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling"))
                        objClsCommon.InsertPollTransData();

                    objClsCommon.UpdateATGSchedulerPollLog();
                    objClsCommon.PrintScheduleReportsIfLinkedToAnother(false);
                }

                catch (Exception ex)
                {
                    // Errors outside the retry loop, such as in CreateNewObjects or the log
                    // update, stop here instead of reaching ProcessSerialPortRequests, so the next
                    // row is still processed.
                    objClsCommon.HandleScheduleException(ex.Message);
                }
                finally
                {
                    // Written in every case, on whichever CommonClass is current at that moment.
                    objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                }
            }

            #endregion

            #region Serial Port PassThrough
            /// <summary>
            /// Pass-through counterpart of ProcessSerialPortRequests for table 5, also run on the
            /// StartRequest thread.
            /// </summary>
            private void ProcessSerialPortRequestsForPassThroughPort(DataSet dsSerialPortRequests)
            {
                try
                {
                    foreach (DataRow drRequestData in dsSerialPortRequests.Tables[5].Rows)
                    {
                        if (drRequestData["LinkToAnother"].ToString().Equals("1"))
                        {
                            DataRow[] drLinkedPolls = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + drRequestData["LinkNext"].ToString());
                            if (drLinkedPolls.Length > 0)
                            {
                                drRequestData["ReportParameters"] = drLinkedPolls[0]["ReportParameters"];
                                drRequestData["AfterSuccess"] = drLinkedPolls[0]["AfterSuccess"];
                                drRequestData["CalculateMPG"] = drLinkedPolls[0]["CalculateMPG"];
                            }
                        }

                        StartSerialPortRequestsForPassThroughPort(drRequestData);
                    }
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Unlike StartSerailPortRequests, a failed attempt neither closes the port nor sleeps
            /// before the next try, and this method never sets IsProcessSuccessful, so the check
            /// below reads whatever the shared CommonClass holds after the attempts.
            /// </summary>
            public void StartSerialPortRequestsForPassThroughPort(DataRow drRequestParam)
            {
                try
                {
                    CreateNewObjectsForPassThroughPort(drRequestParam);


                    do
                    {
                        try
                        {
                            objATGPoll.SerialportConnectionForPassThroughPort();
                            break;
                        }
                        catch (Exception ex)
                        {
                            objClsCommon.FormatErrrMessage(ex.Message);
                            objClsCommon.Retries = objClsCommon.Retries - 1;
                        }
                    } while (objClsCommon.Retries > 0);

                    if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling"))
                        objClsCommon.InsertPollTransData();

                    objClsCommon.UpdateATGSchedulerPollLog();
                    objClsCommon.PrintScheduleReportsIfLinkedToAnother(false);
                }
                catch (Exception ex)
                {
                    objClsCommon.HandleScheduleException(ex.Message);
                }
                finally
                {
                    objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                }
            }
            #endregion

            /// <summary>
            /// Builds a CommonClass from the request row and gives that same instance to this class
            /// and to a new ATGPoll, which also takes the current ATGCommands.
            /// </summary>
            private void CreateNewObjects(DataRow drRequestParam)
            {
                try
                {
                    CommonClass _objClsCommon = new CommonClass();
                    _objClsCommon.InitializeATGSchedulerConnectionProperty(drRequestParam);
                    CLSCommon = _objClsCommon;

                    objATGPoll = new ATGPoll();
                    objATGPoll.ATGCommands = ATGCommands;

                    objATGPoll.CLSCommon = _objClsCommon;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            /// <summary>
            /// Same as CreateNewObjects but initializes through
            /// InitializeSchedulerConnectionProperty.
            /// </summary>
            private void CreateNewObjectsForPassThroughPort(DataRow drRequestParam)
            {
                try
                {
                    CommonClass _objClsCommon = new CommonClass();
                    _objClsCommon.InitializeSchedulerConnectionProperty(drRequestParam);
                    CLSCommon = _objClsCommon;

                    objATGPoll = new ATGPoll();
                    objATGPoll.ATGCommands = ATGCommands;

                    objATGPoll.CLSCommon = _objClsCommon;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            /// <summary>
            /// One connect-and-poll attempt for StartSerailPortRequests; it records the outcome in
            /// IsProcessSuccessful and rethrows any failure so the caller can count a retry.
            /// </summary>
            private void SerialportConnection()
            {
                bool bRetry = false;
                bool bWithError = false;
                try
                {
                    objATGPoll.ConnectionType = "SERIAL";

                    // bRetry stays false, so the body runs exactly once.
                    do
                    {
                        // ConnectionType 1 connects through a COM port and 2 through a modem; any
                        // other number connects nothing, yet DoATGPoll still runs. A non-numeric
                        // value throws from Convert and reaches the general catch.
                        switch (Convert.ToInt32(objClsCommon.ConnectionType))
                        {
                            case 1:
                                {
                                    objATGPoll.ConnectATGWithCOM();
                                    break;
                                }

                            case 2:
                                {
                                    objATGPoll.ConnectATGWithModem();
                                    break;
                                }
                        }
                        objATGPoll.DoATGPoll();
                    } while (bRetry);

                    objClsCommon.ClosePort();
                }
                catch (ApplicationException)
                {
                    // An ApplicationException is rethrown without closing the port here;
                    // StartSerailPortRequests closes it in its own catch.
                    bWithError = true;
                    throw;
                }
                catch (Exception)
                {
                    objClsCommon.ClosePort();
                    bWithError = true;
                    throw;
                }
                finally
                {
                    // Success is recorded only when no exception passed through; both catches
                    // rethrow, so the flag is already set when the caller sees the failure.
                    if (bWithError)
                        objClsCommon.IsProcessSuccessful = false;
                    else if (!bWithError)
                        objClsCommon.IsProcessSuccessful = true;      
                }
            }
    }
}
