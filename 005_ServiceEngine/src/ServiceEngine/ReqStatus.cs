namespace ServiceEngine
{
    /// <summary>
    /// Result of one site's request run by a multi-site scheduler thread (Connections); "1" = done,
    /// "0" = failed. The dispatcher writes it to the poll logs once the thread has ended.
    /// </summary>
    public class cSchedulerMultipleReqStatus
    {
        public string Site { get; set; }
        public string ProcessSucessOrNot { get; set; }
        public string Process { get; set; }
        public string Poll { get; set; }
        public string PollCardUdate { get; set; }
        public string PollGauge { get; set; }
        public string Remarks { get; set; }

        public cSchedulerMultipleReqStatus(string sSite, string sProcessSucessOrNot, string sProcess, string sPoll,
                                           string sPollCardUdate, string sPollGauge, string sRemarks)
        {
            Site = sSite;
            ProcessSucessOrNot = sProcessSucessOrNot;
            Process = sProcess;
            Poll = sPoll;
            PollCardUdate = sPollCardUdate;
            PollGauge = sPollGauge;
            Remarks = sRemarks;
        }
    }

    /// <summary>
    /// Same fields for a scheduled TCP poll while its transactions are stored.
    /// </summary>
    public class cPollingReqStatus : cSchedulerMultipleReqStatus
    {
        public cPollingReqStatus(string sSite, string sProcessSucessOrNot, string sProcess, string sPoll,
                                 string sPollCardUdate, string sPollGauge, string sRemarks)
            : base(sSite, sProcessSucessOrNot, sProcess, sPoll, sPollCardUdate, sPollGauge, sRemarks)
        {
        }
    }

    /// <summary>
    /// Result of one site's scheduled gauge request. Connections fills it from the thread name
    /// that ATGSchedulerRequests gives, "SiteID~PollId%Process": the text after '%' (the process)
    /// comes third and the text between '~' and '%' (the poll id) fourth.
    /// </summary>
    public class cATGSchedulerMultipleReqStatus
    {
        public string Site { get; set; }
        public string ProcessSucessOrNot { get; set; }
        public string Process { get; set; }
        public string Poll { get; set; }

        public cATGSchedulerMultipleReqStatus(string sSite, string sProcessSucessOrNot, string sProcess, string sPoll)
        {
            Site = sSite;
            ProcessSucessOrNot = sProcessSucessOrNot;
            Process = sProcess;
            Poll = sPoll;
        }
    }
}
