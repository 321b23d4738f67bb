/*
 * Runs one pass of the engine: it marks the engine as running in the database, reads every pending
 * request through a single stored-procedure call, and starts one worker thread for each kind of
 * request that came back non-null. Every worker gets the same array of output parameters. Static
 * fields carry the minute tracking and the console handler from one call of start to the next.
 * OnControlEvent runs on a console close or shutdown signal. It marks the engine stopped and sends
 * a notice e-mail built from application settings.
 */
using System;
using System.Data.SqlClient;
using DataBaseLayer;
using System.Data;
using System.Threading;
using System.Configuration;
using System.Net.Mail;
using System.IO;
using System.Runtime.InteropServices;
using System.Management;


namespace ServiceEngine
{
    public class MyServer
    {
        /// <summary>
        /// Windows' check for an internet connection; it writes its flags through the first
        /// argument.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState", CharSet = CharSet.Auto)]
        private static extern bool InternetGetConnectedState(ref System.Data.ConnectionState lpdwFlags, int dwReserved);


        // Only the minute is kept, so a change is seen whether the clock moves forward or wraps
        // from 59 to 0. Both are kept from one call to the next.
        static int iLastTime = DateTime.Now.Minute;
        /// <summary>
        /// Set when a new minute has begun and its second is past 15. It is cleared in the same
        /// call once stp_Scheduler has run.
        /// </summary>
        static bool bFlag = false;
        // The console handler, added once and kept alive here for the native callback.
        static ControlEventHandler objControlEventHandler;

        public void  start()
	    {
            CommonClass Common = new CommonClass();
            SchedulerRequests SchedulerThread = new SchedulerRequests();
            ATGSchedulerRequests ATGSchedulerThread = new ATGSchedulerRequests();
            Connections _conn = new Connections();

            int iCurrentTime;
            
            // Runs on every call, before the try block, so a database failure here leaves start
            // without being logged by the catches below.
            SqlParameter parserviceEngine = new SqlParameter("@serviceEngineStatus", SqlDbType.Bit);
            parserviceEngine.Value = true;
            DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_ServiceEngineStatus", parserviceEngine);
            try
            {
                //Overrides the default behavior of the system when a CTRL+C message is encountered.
                try
                {
                    // The null check means repeated calls of start add no second handler.
                    if (objControlEventHandler == null)
                    {
                        objControlEventHandler = new ControlEventHandler(OnControlEvent);
                        SetConsoleCtrlHandler(objControlEventHandler, true);
                    }
                }
                catch (TypeLoadException)
                {
                    // No kernel32 outside Windows (Mono); there PhoenixService.OnStop calls
                    // OnControlEvent.
                }

                // All 41 slots are output parameters filled by one procedure call; the handlers
                // below read them by index, so the order here must match those reads.
                SqlParameter[] parCardUpdate = new SqlParameter[41];
                // Slots tested here before work starts: 0/1 card update, 3/4 resend, 6–8 site
                // backup, 10–12 card backup, 14–16 poll, 17/19 terminal, 36/37 reprice, 28/29
                // scheduler counts, 30/31 cancel log. Slots 32 and 35 are also read here. Every
                // other slot reaches only the worker threads.
                parCardUpdate[0] = new SqlParameter("@iCUSRCardUpdateId", SqlDbType.Int, 4);
                parCardUpdate[0].Direction = ParameterDirection.Output;
                parCardUpdate[1] = new SqlParameter("@vCUSRSiteId", SqlDbType.VarChar, 20);
                parCardUpdate[1].Direction = ParameterDirection.Output;
                parCardUpdate[2] = new SqlParameter("@vCUSRUserName", SqlDbType.VarChar, 30);
                parCardUpdate[2].Direction = ParameterDirection.Output;
                parCardUpdate[3] = new SqlParameter("@iRCRRequestId", SqlDbType.Int, 4);
                parCardUpdate[3].Direction = ParameterDirection.Output;
                parCardUpdate[4] = new SqlParameter("@vRCRSiteId", SqlDbType.VarChar, 20);
                parCardUpdate[4].Direction = ParameterDirection.Output;
                parCardUpdate[5] = new SqlParameter("@vRCRUserId", SqlDbType.VarChar, 30);
                parCardUpdate[5].Direction = ParameterDirection.Output;
                parCardUpdate[6] = new SqlParameter("@vSBRRSiteId", SqlDbType.VarChar, 3);
                parCardUpdate[6].Direction = ParameterDirection.Output;
                parCardUpdate[7] = new SqlParameter("@vSBRRUserId", SqlDbType.VarChar, 30);
                parCardUpdate[7].Direction = ParameterDirection.Output;
                parCardUpdate[8] = new SqlParameter("@cSBRRBackupOrRestore", SqlDbType.Char, 1);
                parCardUpdate[8].Direction = ParameterDirection.Output;
                parCardUpdate[9] = new SqlParameter("@iSBRRRequestId", SqlDbType.Int, 1);
                parCardUpdate[9].Direction = ParameterDirection.Output;
                parCardUpdate[10] = new SqlParameter("@vCBRRSiteId", SqlDbType.VarChar, 3);
                parCardUpdate[10].Direction = ParameterDirection.Output;
                parCardUpdate[11] = new SqlParameter("@vCBRRUserId", SqlDbType.VarChar, 30);
                parCardUpdate[11].Direction = ParameterDirection.Output;
                parCardUpdate[12] = new SqlParameter("@cCBRRBackupOrRestore", SqlDbType.Char, 1);
                parCardUpdate[12].Direction = ParameterDirection.Output;
                parCardUpdate[13] = new SqlParameter("@iCBRRRequestId", SqlDbType.Int, 1);
                parCardUpdate[13].Direction = ParameterDirection.Output;
                parCardUpdate[14] = new SqlParameter("@iPollingPollId", SqlDbType.Int, 3);
                parCardUpdate[14].Direction = ParameterDirection.Output;
                parCardUpdate[15] = new SqlParameter("@vPollingSiteId", SqlDbType.VarChar, 30);
                parCardUpdate[15].Direction = ParameterDirection.Output;
                parCardUpdate[16] = new SqlParameter("@vPollingUserId", SqlDbType.VarChar, 30);
                parCardUpdate[16].Direction = ParameterDirection.Output;
                parCardUpdate[17] = new SqlParameter("@vTerminalSiteId", SqlDbType.VarChar, 30);
                parCardUpdate[17].Direction = ParameterDirection.Output;
                parCardUpdate[18] = new SqlParameter("@vSendCommand", SqlDbType.VarChar, 100);
                parCardUpdate[18].Direction = ParameterDirection.Output;
                parCardUpdate[19] = new SqlParameter("@vConnectionType", SqlDbType.VarChar, 30);
                parCardUpdate[19].Direction = ParameterDirection.Output;
                parCardUpdate[20] = new SqlParameter("@vTerminalUserId", SqlDbType.VarChar, 50);
                parCardUpdate[20].Direction = ParameterDirection.Output;
                parCardUpdate[21] = new SqlParameter("@vATGSiteId", SqlDbType.VarChar, 3);
                parCardUpdate[21].Direction = ParameterDirection.Output;
                parCardUpdate[22] = new SqlParameter("@iATGPollId", SqlDbType.Int, 1);
                parCardUpdate[22].Direction = ParameterDirection.Output;
                parCardUpdate[23] = new SqlParameter("@vATGPollUserId", SqlDbType.VarChar, 30);
                parCardUpdate[23].Direction = ParameterDirection.Output;
                parCardUpdate[24] = new SqlParameter("@iATGRequestId", SqlDbType.VarChar, 30);
                parCardUpdate[24].Direction = ParameterDirection.Output;
                parCardUpdate[25] = new SqlParameter("@iCBRRPollId", SqlDbType.Int, 2);
                parCardUpdate[25].Direction = ParameterDirection.Output;
                parCardUpdate[26] = new SqlParameter("@vCUSRPollId", SqlDbType.Int, 2);
                parCardUpdate[26].Direction = ParameterDirection.Output;
                parCardUpdate[27] = new SqlParameter("@iSBRRPollId", SqlDbType.Int, 2);
                parCardUpdate[27].Direction = ParameterDirection.Output;
                parCardUpdate[28] = new SqlParameter("iSchedulerReq", SqlDbType.Int, 2);
                parCardUpdate[28].Direction = ParameterDirection.Output;
                parCardUpdate[29] = new SqlParameter("iATGSchedulerReq", SqlDbType.Int, 2);
                parCardUpdate[29].Direction = ParameterDirection.Output;
                parCardUpdate[30] = new SqlParameter("vCancellingSiteID", SqlDbType.VarChar, 50);
                parCardUpdate[30].Direction = ParameterDirection.Output;
                parCardUpdate[31] = new SqlParameter("vCancellingUserID", SqlDbType.VarChar, 50);
                parCardUpdate[31].Direction = ParameterDirection.Output;
                parCardUpdate[32] = new SqlParameter("@vCancellingAction", SqlDbType.VarChar, 50);
                parCardUpdate[32].Direction = ParameterDirection.Output;
                parCardUpdate[33] = new SqlParameter("@vSBRRLogDate", SqlDbType.VarChar, 30);
                parCardUpdate[33].Direction = ParameterDirection.Output;
                parCardUpdate[34] = new SqlParameter("@vSBRREmailLog", SqlDbType.VarChar, 200);
                parCardUpdate[34].Direction = ParameterDirection.Output;
                parCardUpdate[35] = new SqlParameter("@vIsTrnFileCreation", SqlDbType.VarChar, 50);
                parCardUpdate[35].Direction = ParameterDirection.Output;
                parCardUpdate[36] = new SqlParameter("@iProductReqid", SqlDbType.Int, 4);
                parCardUpdate[36].Direction = ParameterDirection.Output;
                parCardUpdate[37] = new SqlParameter("@vProductRepriceSiteId", SqlDbType.VarChar, 500);
                parCardUpdate[37].Direction = ParameterDirection.Output;
                parCardUpdate[38] = new SqlParameter("@vProductRepriceUserId", SqlDbType.VarChar, 30);
                parCardUpdate[38].Direction = ParameterDirection.Output;
                parCardUpdate[39] = new SqlParameter("@vRePriceValues", SqlDbType.VarChar, 4000);
                parCardUpdate[39].Direction = ParameterDirection.Output;
                parCardUpdate[40] = new SqlParameter("@vZoneName", SqlDbType.VarChar, 4000);
                parCardUpdate[40].Direction = ParameterDirection.Output;

                // The scalar result is discarded; only the output values matter. Each call builds
                // a fresh array, so threads started by an earlier call keep their own values.
                SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure, "stp_GetUpdatedRecordsForServiceEngine", parCardUpdate);
                // "1" = polls also write their transactions to the TrnFile folder.
                Server.bisEnabledTrn = parCardUpdate[35].Value.ToString() == "1";
                // If the procedure call above throws, this step is skipped and iLastTime keeps its
                // old value, so the next successful call still sees the new minute.
                iCurrentTime = DateTime.Now.Minute;
                if (iLastTime != iCurrentTime && !bFlag)
                {
                    // A new minute is acted on only after its second passes 15. Example: iLastTime
                    // is 10 and a call at 11:05 does nothing; a call at 11:20 sets the flag and
                    // stores 11, so stp_Scheduler runs once in minute 11.
                    if (DateTime.Now.Second > 15)
                    {
                        bFlag = true;
                        iLastTime = iCurrentTime;
                    }
                }
                if (bFlag)
                {
                    SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_Scheduler");
                    bFlag = false;
                }
                // One CardUpdate instance serves both the update thread and the resend thread.
                CardUpdate CardUpdateForThread = new CardUpdate();
                // Each test below requires every listed slot to be non-null; a request missing any
                // of them starts no thread in this call.
                if (parCardUpdate[0].Value != DBNull.Value && parCardUpdate[1].Value != DBNull.Value)
                {
                    Thread CardUpdateThread = new Thread(CardUpdateForThread.CardUpdateIntoFsc);
                    CardUpdateThread.Start(parCardUpdate);
                }
                if (parCardUpdate[3].Value != DBNull.Value && parCardUpdate[4].Value != DBNull.Value)
                {
                    Thread CardResendThread = new Thread(CardUpdateForThread.ResendCards);
                    CardResendThread.Start(parCardUpdate);

                }
                if (parCardUpdate[6].Value != DBNull.Value && parCardUpdate[7].Value != DBNull.Value && parCardUpdate[8].Value != DBNull.Value)
                {
                    SiteBackupRestore SiteBackupRestoreForThread = new SiteBackupRestore();
                    Thread SiteBackupRestoreThread = new Thread(SiteBackupRestoreForThread.SiteBackupFromRestoreToFSC);
                    SiteBackupRestoreThread.Start(parCardUpdate);
                }

                if (parCardUpdate[10].Value != DBNull.Value && parCardUpdate[11].Value != DBNull.Value && parCardUpdate[12].Value != DBNull.Value)
                {
                    CardBackupRestore CardBackupRestoreForThread = new CardBackupRestore();
                    Thread CardBackupRestoreThread = new Thread(CardBackupRestoreForThread.CardBackupFromRestoreToFSC);
                    CardBackupRestoreThread.Start(parCardUpdate);

                }
                 if (parCardUpdate[14].Value != DBNull.Value && parCardUpdate[15].Value != DBNull.Value && parCardUpdate[16].Value != DBNull.Value)
                {
                    PollEngine PollEngineForThread = new PollEngine();
                    Thread PollEngineThread = new Thread(PollEngineForThread.PollThread);
                    PollEngineThread.Start(parCardUpdate);

                }

                 // Only slots 17 and 19 decide this; slots 18 and 20 may still be null when the
                 // thread gets the array.
                 if (parCardUpdate[17].Value != DBNull.Value)
                 {
                     if (parCardUpdate[19].Value != DBNull.Value)
                     {
                         TerminalEngine TerminalEngineForThread = new TerminalEngine();
                         Thread TerminalEngineThread = new Thread(TerminalEngineForThread.TerminalEngineConnection);
                         TerminalEngineThread.Start(parCardUpdate);
                     }
                 }
                 // The thread reads its values from the same shared array.
                 if (parCardUpdate[36].Value != DBNull.Value && parCardUpdate[37].Value != DBNull.Value)
                 {
                     RePrice RePriceForThread = new RePrice();
                     Thread RePriceThread = new Thread(RePriceForThread.RepriceThread);
                     RePriceThread.Start(parCardUpdate);
                 }
                 // A null count turns into "" through ToString, which is not "0", so it also
                 // counts as pending. The static flag is set before the thread starts, so later
                 // calls skip this block for as long as the flag stays true.
                 if (!parCardUpdate[28].Value.ToString().Equals("0") && !CommonClass.bSchdulerRequestStarted)
                 {
                     CommonClass.bSchdulerRequestStarted = true;
                     Thread SchedulerThreadObj = new Thread(SchedulerThread.StartRequest);
                     SchedulerThreadObj.Start();
                 }

                 // Same guard as above, with its own flag, so the ATG scheduler runs independently
                 // of the first one.
                 if (!parCardUpdate[29].Value.ToString().Equals("0") && !CommonClass.bATGSchdulerRequestStarted)
                 {
                     CommonClass.bATGSchdulerRequestStarted = true;
                     Thread SchedulerThreadObj = new Thread(ATGSchedulerThread.StartRequest);
                     SchedulerThreadObj.Start();
                 }
                 if ( parCardUpdate[30].Value != DBNull.Value && parCardUpdate[31].Value != DBNull.Value)
                 {
                     // A folder is made per day, named by the four-digit year and the two-digit
                     // month and day. It is relative to the process's working directory and is
                     // created on first use.
                     string strFilePath = "../CancelLogs/" + DateTime.Now.Year + DateTime.Now.ToString("MM") + DateTime.Now.ToString("dd");
                     if (!Directory.Exists(strFilePath))
                     {
                         Directory.CreateDirectory(strFilePath);
                     }
                     // The name joins user id, site id and action with no separator, then "_" and
                     // the date stamp; e.g. user "U1", site "S2", action "A" gives "U1S2A_" plus
                     // the date digits. Slot 32 is not tested above, so a null action adds
                     // nothing.
                     string strFile = parCardUpdate[31].Value.ToString() + parCardUpdate[30].Value.ToString() + parCardUpdate[32].Value.ToString() + "_" + DateTime.Now.Year + DateTime.Now.ToString("MM") + DateTime.Now.ToString("dd");
                     strFilePath = strFilePath + "\\" + strFile + ".txt";
                     // AppendText creates the file if absent and otherwise appends, so
                     // cancellations on the same day for the same user, site and action share one
                     // file.
                     StreamWriter objWriter = System.IO.File.AppendText(strFilePath);
                     objWriter.WriteLine("\r\n" + DateTime.Now.ToString() + " : Cancelling\r\n");
                     objWriter.Close();
                 }
                 // Runs on every call that gets this far, whether or not any thread was started.
                 // It does not wait for the threads just started.
                 Server.CollectMultiRequestResults();
            }
            catch (SqlException oEx)
            {
                // Neither catch rethrows, so start always returns normally after an error, with
                // any threads already started left running.
                ExceptionLogging.SaveExceptionToLogXML(oEx, "MyServer", "start()", ExceptionLogging.LogType.CreateXML);
                Console.WriteLine(oEx.Message);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "MyServer", "start()", ExceptionLogging.LogType.CreateXML);
                Console.WriteLine(ex.Message);
            }
            
        }
       
        [DllImport("kernel32.dll")]
        static extern bool SetConsoleCtrlHandler(ControlEventHandler e, bool add);

        // A delegate type to be used as the handler routine 
        // for SetConsoleCtrlHandler.
        public delegate bool ControlEventHandler(ConsoleEvent consoleEvent);

        // An enumerated type for the control messages
        // sent to the handler routine.
        public enum ConsoleEvent
        {
            /// <summary>
            /// The values 0, 1, 2, 5 and 6 must match the codes Windows passes to the handler;
            /// CTRL_SHUTDOWN_EVENT follows 5 and so becomes 6.
            /// </summary>
            CTRL_C_EVENT,
            CTRL_BREAK_EVENT,
            CTRL_CLOSE_EVENT,
            CTRL_LOGOFF_EVENT = 5,
            CTRL_SHUTDOWN_EVENT
        }
        
        /// <summary>
        /// Returning true tells Windows the signal was handled, so no further handler in the chain
        /// is called for it. Both the success path and the catch return true.
        /// </summary>
        public static bool OnControlEvent(ConsoleEvent consoleEvent)
        {
            try
            {
                
                // The engine is marked stopped first, so a later mail failure still leaves the
                // status updated.
                SqlParameter serviceEngine = new SqlParameter("@serviceEngineStatus", SqlDbType.Bit);
                serviceEngine.Value = false;
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_ServiceEngineStatus", serviceEngine);

                // A setting missing from the config yields null, and ToString then throws; the
                // catch logs it and no mail is sent.
                string strTo = ConfigurationManager.AppSettings["TO"].ToString();
                string strCC = ConfigurationManager.AppSettings["CC"].ToString();
                string strBCC = ConfigurationManager.AppSettings["BCC"].ToString();
                string strFrom = ConfigurationManager.AppSettings["FROM"].ToString();
                string strBody = ConfigurationManager.AppSettings["BODY"].ToString();
                string strSubject = ConfigurationManager.AppSettings["SUB"].ToString();
                string strHost = ConfigurationManager.AppSettings["HOST"].ToString();
                MailMessage MyMsg = new MailMessage();
                MyMsg.From = new MailAddress(strFrom);
                // An empty TO only prints a warning and the code continues. Send then has no
                // recipient and throws, and the catch logs that.
                if(strTo.Equals(""))
                    Console.WriteLine("Please mention 'TO' Mail Address");
                else
                {
                    // Each ';'-separated entry is added as its own address; if Add cannot parse an
                    // entry, it throws and the whole mail is abandoned through the catch.
                    foreach(string TO in strTo.Split(';'))
                    {
                        MyMsg.To.Add(TO);
                    }
                }


                // CC and BCC are optional; an empty setting skips the list.
                if (!strCC.Equals(""))
                {
                    foreach (string CC in strCC.Split(';'))
                    {
                        MyMsg.CC.Add(CC);
                    }
                }


                if (!strBCC.Equals(""))
                {
                    foreach (string BCC in strBCC.Split(';'))
                    {
                        MyMsg.Bcc.Add(BCC);
                    }
                }
                
                MyMsg.Body = strBody;
                MyMsg.Subject = strSubject;
                // The host string alone is passed, so the port and any credentials are the
                // SmtpClient defaults.
                SmtpClient smtp = new SmtpClient(strHost);
                smtp.Send(MyMsg);

                return true;
            }
            catch (Exception ex)
            {
                // Logged like start's errors, under the method name "OnControlEvent()".
                ExceptionLogging.SaveExceptionToLogXML(ex, "MyServer", "OnControlEvent()", ExceptionLogging.LogType.CreateXML);
                Console.WriteLine(ex.Message);
                return true;
            }
            
            
        }
	    
    }
}
