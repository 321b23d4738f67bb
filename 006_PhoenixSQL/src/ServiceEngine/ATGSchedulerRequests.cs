/*
 * Polls the stored procedure stp_GetATGSchedulerRequests in a loop and sends each returned request
 * row to a worker for its table. Tables 0 and 4 start one connection thread per row, and table 2
 * goes to one print thread. Tables 1 and 5 run one row at a time on the calling thread. Table 3 is
 * a lookup for linked polls, and table 6 is the command list given to every connection. Each
 * socket, serial and pass-through row is first registered in the shared static
 * CommonClass.dtATGSchedulerPollLastResult. The serial paths share the instance fields
 * objClsCommon and objATGPoll, which CreateNewObjects replaces for every row. For that reason
 * serial rows must not run in parallel on one instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Threading;
using DataBaseLayer;
using PhoenixObjects;
using My_Classes;


namespace ServiceEngine
{
    //[This class is used to Identify Requests To Which We Need To Communicate To field devices.
    //Identify the request registered by different subsystem and then do polling based on the COMMType.]
    public class ATGSchedulerRequests
    {
        /// <summary>
        /// Replaced each cycle by Tables[6]. Every Connections and ATGPoll object created later
        /// takes this reference.
        /// </summary>
        private DataTable dtATGCommands = new DataTable();

        /// <summary>
        /// Gets one thread per Tables[0] row, named "SiteID~PollId%Process". Pass-through threads
        /// are not added, and this class never removes entries.
        /// </summary>
        public static List<Thread> ATGthreadsList = new List<Thread>();
        /// <summary>
        /// Replaced by CreateNewObjects for every serial row. The retry loops and
        /// SerialportConnection read retries, status and port through this field.
        /// </summary>
        CommonClass objClsCommon = new CommonClass();
        ATGPoll objATGPoll;


        /// <summary>
        /// Write-only. It lets CreateNewObjects swap in the per-request CommonClass.
        /// </summary>
        public CommonClass CLSCommon
        {
            set { this.objClsCommon = value; }
        }
        public DataTable ATGCommands
        {
            get { return dtATGCommands; }
            set { dtATGCommands = value; }
        }

        /// <summary>
        /// Repeats until a call returns no rows in tables 0, 1, 2, 4 and 5. Tables 3 and 6 do not
        /// keep the loop alive. Any exception escaping a serial path or the registration step also
        /// ends the loop.
        /// </summary>
        public void StartRequest()
        {
            try
            {
                while (true)
                {
                    DataSet dsRequest = new DataSet();
                    dsRequest = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetATGSchedulerRequests");
                    if (dsRequest.Tables[0].Rows.Count == 0 && dsRequest.Tables[1].Rows.Count == 0 && dsRequest.Tables[2].Rows.Count == 0 && dsRequest.Tables[4].Rows.Count == 0 && dsRequest.Tables[5].Rows.Count == 0)
                    {
                        break;
                    }
                    // Registration runs before any worker starts, so every request row has a
                    // last-result entry with a null Status from the start.
                    AddRequestForLastResultDatatable(dsRequest);
                    // Must be set before the workers below are created, because each copies this
                    // reference when it is built.
                    ATGCommands = dsRequest.Tables[6];
                    if (dsRequest.Tables[0].Rows.Count > 0)
                    {
                        Thread t = new Thread(ProcessSocketRequests);
                        // The whole DataSet is passed because the worker reads Tables[0] and looks
                        // up linked polls in Tables[3].
                        t.Start(dsRequest);
                    }
                    if (dsRequest.Tables[4].Rows.Count > 0)
                    {
                        Thread t = new Thread(ProcessSocketRequestsForPassThroughPort);
                        t.Start(dsRequest);
                    }
                    if (dsRequest.Tables[2].Rows.Count > 0)
                    {
                        Thread t = new Thread(ProcessPrintReportRequests);
                        // Print requests need no lookup, so only Tables[2] is passed.
                        t.Start(dsRequest.Tables[2]);
                    }
                    if (dsRequest.Tables[1].Rows.Count > 0)
                    {
                        // Runs on this thread, so the next stored-procedure call waits until every
                        // serial row has finished, including its retries and sleeps.
                        ProcessSerialPortRequests(dsRequest);
                    }
                    if (dsRequest.Tables[5].Rows.Count > 0)
                    {
                        //This is done to avoid overloading call on server because of thread
                        ProcessSerialPortRequestsForPassThroughPort(dsRequest);
                    }
                }
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "StartRequest()", Common.PhoenixConstants.SERVICE);
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Cleared on every exit path, normal or exception, before the thread is aborted.
                CommonClass.bATGSchdulerRequestStarted = false;
                Thread.CurrentThread.Abort();
            }
        }

        //[This function add values in DatatableLastResult Table.]
        private void AddRequestForLastResultDatatable(DataSet dsRequest)
        {
            // Adds one row per request from tables 0, 1, 4 and 5, with Status set to DBNull. Print
            // requests in table 2 are not registered. Rows are never deduplicated, so a PollID
            // returned again in a later cycle gets another entry.
            try
            {
                DataColumn c1 = new DataColumn("PollID", typeof(System.Int32));
                DataColumn c2 = new DataColumn("SiteID", typeof(System.String));
                DataColumn c3 = new DataColumn("Status", typeof(System.Boolean));
                // Only PollID is checked. The three columns are added together on the first call,
                // which avoids a duplicate-column exception on later cycles.
                if (!CommonClass.dtATGSchedulerPollLastResult.Columns.Contains("PollID"))
                {
                    CommonClass.dtATGSchedulerPollLastResult.Columns.Add(c1);
                    CommonClass.dtATGSchedulerPollLastResult.Columns.Add(c2);
                    CommonClass.dtATGSchedulerPollLastResult.Columns.Add(c3);
                }

                foreach (DataRow dr in dsRequest.Tables[0].Rows)
                {
                    DataRow newDataRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();

                    // The column is Int32, so the string is converted back. A non-numeric PollID
                    // throws, and the rethrow ends the StartRequest loop.
                    newDataRow["PollID"] = dr["PollID"].ToString();
                    newDataRow["SiteID"] = dr["SiteID"].ToString();
                    newDataRow["Status"] = DBNull.Value; 
                    CommonClass.dtATGSchedulerPollLastResult.Rows.Add(newDataRow);
                }

                foreach (DataRow dr in dsRequest.Tables[1].Rows)
                {
                    DataRow newDataRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();

                    newDataRow["PollID"] = dr["PollID"].ToString();
                    newDataRow["SiteID"] = dr["SiteID"].ToString();
                    newDataRow["Status"] = DBNull.Value; 
                    CommonClass.dtATGSchedulerPollLastResult.Rows.Add(newDataRow);
                }
                foreach (DataRow dr in dsRequest.Tables[4].Rows)
                {
                    DataRow newDataRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();

                    newDataRow["PollID"] = dr["PollID"].ToString();
                    newDataRow["SiteID"] = dr["SiteID"].ToString();
                    newDataRow["Status"] = DBNull.Value; 
                    CommonClass.dtATGSchedulerPollLastResult.Rows.Add(newDataRow);
                }
                foreach (DataRow dr in dsRequest.Tables[5].Rows)
                {
                    DataRow newDataRow = CommonClass.dtATGSchedulerPollLastResult.NewRow();

                    newDataRow["PollID"] = dr["PollID"].ToString();
                    newDataRow["SiteID"] = dr["SiteID"].ToString();
                    newDataRow["Status"] = DBNull.Value; 
                    CommonClass.dtATGSchedulerPollLastResult.Rows.Add(newDataRow);
                }
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "AddRequestForLastResultDatatable()", Common.PhoenixConstants.SERVICE);
                // Rethrown so StartRequest stops rather than dispatching requests with no
                // registration.
                throw;
            }
        }

        //[This function is used to process SocketRequests.]
        private void ProcessSocketRequests(object o)
        {
            try
            {
                DataSet dsSocketRequests = (DataSet)o;
                Thread t;
                Connections obj;
                foreach (DataRow dr in dsSocketRequests.Tables[0].Rows)
                {
                    // A linked poll takes ReportParameters, AfterSuccess and CalculateMPG from the
                    // Tables[3] row whose Poll_ID equals LinkNext. For example, LinkNext 42 gives
                    // the filter "Poll_ID=42". No match makes drFilter[0] throw, and the rows
                    // after it in this batch are not started.
                    if (dr["LinkToAnother"].ToString().Equals("1"))
                    {
                        DataRow[] drFilter = dsSocketRequests.Tables[3].Select("Poll_ID=" + dr["LinkNext"].ToString());
                        dr["ReportParameters"] = drFilter[0]["ReportParameters"];
                        dr["AfterSuccess"] = drFilter[0]["AfterSuccess"];
                        dr["CalculateMPG"] = drFilter[0]["CalculateMPG"];
                    }
                    // Each row gets its own Connections object and thread, so socket polls run at
                    // the same time.
                    obj = new Connections();
                    obj.ATGCommands = this.ATGCommands;
                    t = new Thread(obj.StartSocketConnection);
                    // For example, SiteID "S1", PollId 7 and Process "Polling" give the name
                    // "S1~7%Polling".
                    t.Name = dr["SiteID"].ToString() + "~" + dr["PollId"].ToString() + "%" + dr["Process"].ToString();
                    ATGthreadsList.Add(t);
                    t.Start(dr);
                }
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ProcessSocketRequests()", Common.PhoenixConstants.SERVICE);
                Console.Write(ex.Message);
            }
            finally { Thread.CurrentThread.Abort(); }
        }

        //[This function is used to process SocketRequestsForPassThroughPort.]
        private void ProcessSocketRequestsForPassThroughPort(object o)
        {
            try
            {
                DataSet dsSocketRequests = (DataSet)o;
                Thread t;
                Connections obj;
                foreach (DataRow dr in dsSocketRequests.Tables[4].Rows)
                {
                    if (dr["LinkToAnother"].ToString().Equals("1"))
                    {
                        DataRow[] drFilter = dsSocketRequests.Tables[3].Select("Poll_ID=" + dr["LinkNext"].ToString());
                        dr["ReportParameters"] = drFilter[0]["ReportParameters"];
                        dr["AfterSuccess"] = drFilter[0]["AfterSuccess"];
                        dr["CalculateMPG"] = drFilter[0]["CalculateMPG"];
                    }
                    obj = new Connections();
                    obj.ATGCommands = this.ATGCommands;
                    t = new Thread(obj.StartSocketConnectionForPassThroughPort);
                    t.Start(dr);
                }

            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ProcessSocketRequestsForPassThroughPort()", Common.PhoenixConstants.SERVICE);
                Console.Write(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        //[This function is used to process PrintReportRequests.]
        private void ProcessPrintReportRequests(object o)
        {
            // Created per call, so print threads from different cycles don't share report state.
            CommonClass objPrintCommon = new CommonClass();
            try
            {
                DataTable dtPrintReportRequests = (DataTable)o;
                foreach (DataRow dr in dtPrintReportRequests.Rows)
                {
                    // One CommonClass object of this thread is reused for every report row. The poll log is
                    // written once, after all rows, and holds the state of the last row.
                    objPrintCommon.InitializePrintReportProperty(dr);
                    objPrintCommon.PrintScheduleReports();
                }
                // Success is set only after every row has printed. An exception on any row skips
                // straight to the catch.
                objPrintCommon.IsProcessSuccessful = true;
                objPrintCommon.UpdateATGSchedulerPollLog();
                objPrintCommon.PrintScheduleReportsIfLinkedToAnother(false);
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ProcessPrintReportRequests()", Common.PhoenixConstants.SERVICE);
                // On failure the poll log is still written, but with IsProcessSuccessful left
                // unset by this method.
                objPrintCommon.UpdateATGSchedulerPollLog();
                Console.Write(ex.Message);
            }
            finally { Thread.CurrentThread.Abort(); }
        }

        //[This function is used to process SerialPortRequests.]
        private void ProcessSerialPortRequests(DataSet dsSerialPortRequests)
        {
            try
            {
                foreach (DataRow dr in dsSerialPortRequests.Tables[1].Rows)
                {
                    // Same linked-poll lookup as the socket path. A missing Tables[3] match
                    // throws, and the rethrow ends the StartRequest loop.
                    if (dr["LinkToAnother"].ToString().Equals("1"))
                    {
                        DataRow[] drFilter = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + dr["LinkNext"].ToString());
                        dr["ReportParameters"] = drFilter[0]["ReportParameters"];
                        dr["AfterSuccess"] = drFilter[0]["AfterSuccess"];
                        dr["CalculateMPG"] = drFilter[0]["CalculateMPG"];
                    }
                    
                    StartSerailPortRequests(dr);
                }
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ProcessSerialPortRequests()", Common.PhoenixConstants.SERVICE);
                throw;
            }
        }

        //[This function is used to process Start Serail PortRequests.]
        private void StartSerailPortRequests(DataRow drRequestParam)
        {
            try
            {
                // Must run first. It replaces objClsCommon and objATGPoll, and the retry loop
                // below reads both.
                CreateNewObjects(drRequestParam);
                // The do-while always tries at least once. Each failure decrements Retries and
                // then sleeps ModemConnectionSleepTime milliseconds, including after the last
                // attempt. With Retries 3 that is up to three attempts and three sleeps, and with
                // 0 it is one attempt.
                do
                {
                    try
                    {
                        SerialportConnection();
                        break;
                    }
                    catch (Exception objEx)
                    {
                         ExceptionLogging.SaveExceptionToLogXML(objEx, "ATGGeneral", "StartSerailPortRequests()", Common.PhoenixConstants.SERVICE);
                        objClsCommon.FormatErrrMessage(objEx.Message);
                        objClsCommon.Retries--;
                        Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["ModemConnectionSleepTime"].ToString()));
                    }
                } while ((objClsCommon.Retries > 0));

                // Poll data is inserted here only when polling failed and importing is enabled.
                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling"))
                {
                    objClsCommon.InsertPollTransData();
                }
                // Runs whether or not the poll succeeded.
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(false);

            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "StartSerailPortRequests()", Common.PhoenixConstants.SERVICE);
                objClsCommon.HandleScheduleException(ex.Message);
            }
            finally
            {
                // The stop marker is written even when setup or the final steps throw.
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
            }
        }

        //[This function is used to process SerialPortRequestsForPassThroughPort.]
        private void ProcessSerialPortRequestsForPassThroughPort(DataSet dsSerialPortRequests)
        {
            try
            {
                foreach (DataRow dr in dsSerialPortRequests.Tables[5].Rows)
                {
                    if (dr["LinkToAnother"].ToString().Equals("1"))
                    {
                        DataRow[] drFilter = dsSerialPortRequests.Tables[3].Select("Poll_ID=" + dr["LinkNext"].ToString());
                        dr["ReportParameters"] = drFilter[0]["ReportParameters"];
                        dr["AfterSuccess"] = drFilter[0]["AfterSuccess"];
                        dr["CalculateMPG"] = drFilter[0]["CalculateMPG"];
                    }
                    StartSerialPortRequestsForPassThroughPort(dr);
                }
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ProcessSerialPortRequestsForPassThroughPort()", Common.PhoenixConstants.SERVICE);
                throw;
            }
        }

        //[This function is used to process StartSerialPortRequestsForPassThroughPort.]
        public void StartSerialPortRequestsForPassThroughPort(DataRow drRequestParam)
        {
            // Works like StartSerailPortRequests but connects through the pass-through port. A
            // failed attempt is not logged to the exception log and is followed by no sleep, so
            // retries come one after another at once.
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
                    catch (Exception objEx)
                    {
                        objClsCommon.FormatErrrMessage(objEx.Message);
                        objClsCommon.Retries--;
                    }
                } while ((objClsCommon.Retries > 0));

                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling"))
                {
                    objClsCommon.InsertPollTransData();
                }
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(false);
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "StartSerialPortRequestsForPassThroughPort()", Common.PhoenixConstants.SERVICE);
                objClsCommon.HandleScheduleException(ex.Message);
            }
            finally
            {
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
            }
        }

        //[This function is used to CreateNewObjects.]
        private void CreateNewObjects(DataRow drRequestParam)
        {
            try
            {
                // One CommonClass instance is given to both this class and the new ATGPoll, so
                // state the poll sets is what the retry loop and the final checks read.
                CommonClass objRequestCommonClass = new CommonClass();
                objRequestCommonClass.InitializeATGSchedulerConnectionProperty(drRequestParam);
                this.CLSCommon = objRequestCommonClass;
                this.objATGPoll = new ATGPoll();
                this.objATGPoll.ATGCommands=this.ATGCommands;
                this.objATGPoll.CLSCommon = objRequestCommonClass;
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CreateNewObjects()", Common.PhoenixConstants.SERVICE);
                throw;
            }
        }

        //[This function is used to CreateNewObjectsForPassThroughPort.]
        private void CreateNewObjectsForPassThroughPort(DataRow drRequestParam)
        {
            try
            {
                CommonClass objRequestCommonClass = new CommonClass();
                // Uses InitializeSchedulerConnectionProperty rather than the ATG variant used in
                // CreateNewObjects.
                objRequestCommonClass.InitializeSchedulerConnectionProperty(drRequestParam);
                this.CLSCommon = objRequestCommonClass;
                this.objATGPoll = new ATGPoll();
                this.objATGPoll.ATGCommands=this.ATGCommands;
                this.objATGPoll.CLSCommon = objRequestCommonClass;
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CreateNewObjectsForPassThroughPort()", Common.PhoenixConstants.SERVICE);
                throw;
            }
        }

        //[This function is used to SerialportConnection.]
        private void SerialportConnection()
        {
            // bSuccess stays false, so the loop body runs once per call. Repeated attempts come
            // from the caller's Retries loop.
            bool bSuccess = false;
            try
            {
                objATGPoll.ConnectionType = "SERIAL";
                do
                {
                    // 1 connects through a COM port and 2 through a modem. Any other number
                    // connects nothing, yet DoATGPoll still runs. A non-numeric value throws
                    // before any connection is made.
                    switch (Convert.ToInt32(objClsCommon.ConnectionType))
                    {
                        case 1:
                            objATGPoll.ConnectATGWithCOM();
                            break;
                        case 2:
                            objATGPoll.ConnectATGWithModem();
                            break;
                    }

                    objATGPoll.DoATGPoll();
                } while (bSuccess);

                // The port is closed on both success and failure.
                objClsCommon.ClosePort();
            }
            catch (Exception ex)
            {
                 ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "SerialportConnection()", Common.PhoenixConstants.SERVICE);
                objClsCommon.ClosePort();
                // Rethrown so the caller's retry loop counts this attempt as failed.
                throw;
            }
        }
    }
}
