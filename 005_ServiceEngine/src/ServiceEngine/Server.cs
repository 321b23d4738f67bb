using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace ServiceEngine
{
    /// <summary>
    /// State the dispatcher (MyServer) shares with the jobs it starts.
    /// </summary>
    public static class Server
    {
        public const string sCrLf = "\r\n";

        /// <summary>
        /// Set from the dispatcher slot @vIsTrnFileCreation: the transactions of a poll are also
        /// written to the TrnFile folder.
        /// </summary>
        public static bool bisEnabledTrn = false;

        /// <summary>
        /// The job that last ran against each site (or for each user), e.g. "Polling".
        /// </summary>
        public static Dictionary<string, string> dictFscSiteDetails = new Dictionary<string, string>();

        /// <summary>
        /// Live text of each site's session, read by the application's site window.
        /// </summary>
        public static Dictionary<string, string> dictFscDatas = new Dictionary<string, string>();

        /// <summary>
        /// Writes the results of the scheduler's multi-site threads that have ended to the poll
        /// logs, from the entries those threads left in Connections, and mails a failure to the
        /// event's addresses. Reprice threads and gauge threads that recorded their own result are
        /// only cleared from the lists.
        /// </summary>
        public static void CollectMultiRequestResults()
        {
            CommonClass objClsCommon = new CommonClass();
            foreach (Thread thWorker in EndedThreads(SchedulerRequests.threadsList))
            {
                // "SiteID~PollID"
                string[] sName = thWorker.Name.Split('~');
                List<cSchedulerMultipleReqStatus> lstResults = Connections.ObjlstScheMultiReq.ToArray()
                    .Where(x => x.Site == sName[0] && x.Poll == sName[1]).ToList();
                foreach (cSchedulerMultipleReqStatus objResult in lstResults)
                {
                    if (objResult.Process != CommonClass.Reprice)
                    {
                        bool bIsSuccess = objResult.ProcessSucessOrNot == "1";
                        objClsCommon.UpdateSchedulerLogOfMultiRequest(objResult.Site, bIsSuccess, objResult.Process, objResult.Poll,
                                                                      objResult.PollCardUdate, objResult.PollGauge);
                        objClsCommon.UpdateFailedSchedulerToEventLog(objResult.Site, objResult.Process, objResult.Poll, bIsSuccess);
                        objClsCommon.UpdateFSCSchedulerPollLog(objResult.Site, objResult.Poll, objResult.Process, bIsSuccess.ToString());
                    }
                    Connections.ObjlstScheMultiReq.Remove(objResult);
                }
                SchedulerRequests.threadsList.Remove(thWorker);
            }
            foreach (Thread thWorker in EndedThreads(ATGSchedulerRequests.ATGthreadsList))
            {
                // "SiteID~PollId%Process"
                string[] sName = thWorker.Name.Split('~', '%');
                List<cATGSchedulerMultipleReqStatus> lstResults = Connections.ObjlstATGScheMultiReq.ToArray()
                    .Where(x => x.Site == sName[0] && x.Poll == sName[1]).ToList();
                foreach (cATGSchedulerMultipleReqStatus objResult in lstResults)
                {
                    // The thread's own UpdateATGSchedulerPollLog has set its status unless it
                    // failed; writing it again would find no row and record the poll as failed.
                    if (CommonClass.dtATGSchedulerPollLastResult.Select("PollID=" + objResult.Poll + " And SiteID='" + objResult.Site + "' And Status Is Null").Length > 0)
                    {
                        objClsCommon.UpdateLastResultATGSchedulerPollLog(objResult.Site, objResult.Poll, objResult.Process,
                                                                         (objResult.ProcessSucessOrNot == "1").ToString());
                    }
                    Connections.ObjlstATGScheMultiReq.Remove(objResult);
                }
                ATGSchedulerRequests.ATGthreadsList.Remove(thWorker);
            }
        }

        private static List<Thread> EndedThreads(List<Thread> lstThreads)
        {
            return lstThreads.ToArray().Where(th => th != null && !th.IsAlive && (th.ThreadState & ThreadState.Unstarted) == 0).ToList();
        }
    }
}
