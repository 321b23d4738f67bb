/*
 * Runs one scheduled job for a site. A loader copies a scheduler row into the instance's
 * properties. The serial helpers then log in through SetPrompt, send commands and wait for given
 * endings. DoTransactions turns the SHOW TRANS CF listing into XML and stores it. Card and account
 * lines are built with a two-digit checksum. The PrintReports part writes query results as csv,
 * txt/sdf, xml or HTML-based xls files, or prints a report file. Instance fields carry state from
 * one call to the next, so a loader must run before the port or export methods. Static tables and
 * locks let threads that share one poll combine their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.IO.Ports;
using System.Configuration;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Configuration.Install;
using System.ServiceProcess;
using PhoenixSQL;
using System.Web.Mail;
using PhoenixNextGen.CommonServices;


namespace ServiceEngine
{
    /// <summary>
    /// Instance fields hold one job's settings, serial port, export data and parse state, and the
    /// loaders, port helpers and export writers all read and write them. Static members (the
    /// poll-result tables, the locks and the started flags) are shared by every instance and every
    /// thread.
    /// </summary>
    public class CommonClass
    {
        /// <summary>
        /// Echoes connection replies (GetResponseNoSend, COMFSCMenuHandling) and polling text
        /// (DoTransactions, ClearTransactionsAfterPoll) to the console. It is separate from the
        /// per-site log written through objLog.
        /// </summary>
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        /// <summary>
        /// Per-site log writer used by the Format*Message methods. Each line it receives already
        /// carries a STAT, SEND, RECV or ERRR prefix.
        /// </summary>
        Log objLog = new Log();

        #region Private Members

        String tempTest = String.Empty;
        /// <summary>
        /// Raw text of the most recent Trans record. CreateXMLForPolling clears it at the header
        /// and sets it for each record, and FindDateandSequenceNumber parses it into LastTransDate
        /// and LastTransSequenceNumber.
        /// </summary>
        String sLastTrans = String.Empty;
        String sLastTransDate = String.Empty;
        public static String sCmdDwnPct = "dwn pct";
        /// <summary>
        /// The poll id is kept as text. It goes unquoted into DataTable.Select filters and through
        /// Convert.ToInt32, so it must hold digits only.
        /// </summary>
        string sPollID = string.Empty;
        String sLastTransSequenceNumber = String.Empty;
        StringBuilder finalMessage = new StringBuilder();
        string sSiteId = string.Empty;
        string sParity = string.Empty;
        string sStopBits = string.Empty;
        /// <summary>
        /// Single control characters built from their codes. When logging, FormatSendMessage and
        /// FormatRecvMessage replace them with the "(n)" text forms declared below, so the site log
        /// stays printable.
        /// </summary>
        public static string sCmdCtrlC = Convert.ToChar(3).ToString();
        public static string sCmdCtrlZ = Convert.ToChar(26).ToString();
        /// <summary>
        /// sSTART_STRING is the same character as sNumber1, and sEND_STRING the same as sCmdCtrlC,
        /// so each pair is logged in one text form.
        /// </summary>
        public static string sSTART_STRING = Convert.ToChar(1).ToString();
        public static string sEND_STRING = Convert.ToChar(3).ToString();
        string sPortName = string.Empty;
        string sPhoneNumber = string.Empty;
        string sPreDialString = string.Empty;
        string sPostDialString = string.Empty;
        string sModemInitString = string.Empty;

        /// <summary>
        /// Filled from the scheduler row one column over: Password1 takes the LoginName column,
        /// Password2 the Password1 column and Password3 the Password2 column. SetPrompt sends them
        /// at the r&gt;, $ and PASSWORD prompts.
        /// </summary>
        string sPassword1 = string.Empty;
        string sPassword2 = string.Empty;
        string sPassword3 = string.Empty;
        /// <summary>
        /// For TCP jobs the loaders split the IPAddress column, written as "host/port", on '/'. The
        /// first part lands here and the second in sIPPortNumber.
        /// </summary>
        string sIPAddress = string.Empty;
        string sIPPortNumber = string.Empty;
        /// <summary>
        /// Base name of the export file. It starts as "Transactions". Export rebuilds it from
        /// sFileName and the run date before each write and sets it to empty afterwards.
        /// </summary>
        string sExpRptFileName = "Transactions";
        /// <summary>
        /// Job type, compared with the Process constants such as Polling, UpdateCard and Reprice.
        /// It decides whether DeadLockUpdateAll runs and whether the FSC last-result update is
        /// skipped.
        /// </summary>
        string sProcess = String.Empty;
        string sUserName = String.Empty;
        /// <summary>
        /// Report list in the form report&amp;report&amp;…. Each report is a ';'-separated field
        /// list that PrintScheduleReports reads by index.
        /// </summary>
        string sReportParameters = String.Empty;
        string sLinkNext = String.Empty;
        string sLinkToAnother = String.Empty;
        string sConnectionType = string.Empty;
        string sGaugePassword = string.Empty;
        /// <summary>
        /// Receives the polling XML that DoTransactions writes. The parameterless
        /// InsertPollTransData sends its text to the database, and FlushPropertyValues puts a fresh
        /// writer in its place between polls.
        /// </summary>
        StringWriter swImportPollData = new StringWriter();
        DataTable dtATGCommands = new DataTable();
        /// <summary>
        /// Holds the export query result. Every writer reads Tables[0], and the ForCastle writers
        /// remove and add columns on that table in place.
        /// </summary>
        DataSet dsExport = new DataSet();
        /// <summary>
        /// Read when the instance is created. If the ExportFile app setting is missing, ToString on
        /// null makes construction throw. All export files, and CreateDirectory, use this folder.
        /// </summary>
        string sExpFilePath = ConfigurationManager.AppSettings["ExportFile"].ToString();
        /// <summary>
        /// Report name taken from field 12 of a report entry. It chooses the text formatting and,
        /// with slashes replaced, forms the export file name.
        /// </summary>
        string sFileName = string.Empty;
        string sRptNo = string.Empty;
        /// <summary>
        /// Report parameter names that AssignProceduresParm picks for a module, and
        /// PrintReportsForScheduler binds values to them. They persist between calls, so a module
        /// that sets only some of them leaves the earlier values in the rest.
        /// </summary>
        string sParm1 = string.Empty;
        string sParm2 = string.Empty;
        string sParm3 = string.Empty;
        string sParm4 = string.Empty;
        string sParm5 = string.Empty;
        string sParm6 = string.Empty;
        string sParm7 = string.Empty;
        string sParm8 = string.Empty;
        string sParm9 = string.Empty;
        /// <summary>
        /// Short date captured at the start of PrintScheduleReports and added to each export file
        /// name in that run.
        /// </summary>
        string sDateTimeFrmt = string.Empty;
        /// <summary>
        /// Static tracking tables with one row per site of a poll (PollID, SiteID, Status). The
        /// Update*PollLog methods fill in Status and delete a poll's rows once every site has a
        /// Status.
        /// </summary>
        public static DataTable dtSchedulerPollLastResult = new DataTable();
        public static DataTable dtATGSchedulerPollLastResult = new DataTable();
        #endregion Private Members

        #region Public Constants

        /// <summary>
        /// Process names matched against Process. PrintReports holds "PrintReport" without the
        /// final s, and InitializeLinkedPrintReportProperty assigns it to every linked report row.
        /// </summary>
        public const string RestoreCard = "RestoreCard",
                            RestoreSystem = "RestoreSystem",
                            UpdateCard = "UpdateCard",
                            Polling = "Polling",
                            BackupCard = "BackupCard",
                            BackupSystem = "BackupSystem",
                            PrintReports = "PrintReport",
                            Scheduler = "Scheduler",
                            Reprice = "Reprice",
                            ATGData = "ATGData";
        public static bool bSchdulerRequestStarted = false;
        public static bool bATGSchdulerRequestStarted = false;

        //Time Out Constants...
        public const int iCDHoldingTimeout = 90000;
        /// <summary>
        /// These timeouts are in milliseconds, as the 15 minutes noted for 900000 shows.
        /// iCDHoldingTimeout (90 s) bounds WaitForCarrierDetect, iWebServiceTimeout (15 s) the
        /// five-ending WaitFor and iTerminalTimeout (180 s) the seven-ending WaitFor, each through
        /// a TimerControl.
        /// </summary>
        public const int iReadTimeout = 300000;
        public const int iWriteTimeout = 300000;
        public const int iSortReadTimeout = 900000; //15mins
        public const int iTerminalTimeout = 180000;
        public const int iWebServiceTimeout = 15000;
        public const int iModemConnectionSleepTime = 35000;
        /// <summary>
        /// SetPrompt checks this count after each read and throws once the count passes 20. A login
        /// therefore gets 21 replies handled, and the 22nd read raises "Retires exceeded".
        /// </summary>
        public const int iSetPromptRetries = 20;

        //Prompts...
        public const string PROMPT_REMOTE = "r>";
        /// <summary>
        /// Prompt texts that SetPrompt matches exactly against the tail GetResponseNoSend returns.
        /// That tail is upper-cased unless it is r&gt; or l&gt;, which lets the lower-case prompt
        /// forms still match.
        /// </summary>
        public const string PROMPT_RESTRICT = "$";
        public const string PROMPT_PRIV = ">";
        public const string PROMPT_PRIV_LOGGEDIN = "P>";
        public const string PROMPT_REMOTE_LOGGEDIN = "R>";
        public const string PROMPT_LANPORT = "l>";
        public const string PROMPT_LANPORT_PRIV_LOGGEDIN = "L>";

        /// <summary>
        /// GetResponseNoSend keeps at most the last ten characters of the trimmed reply, so these
        /// prompts are stored as ten-character tails. Text ending in "'RETURN' KEY" arrives as
        /// "ETURN' KEY", and any text ending in " CATEGORY:" or "OR (Y/N) ?" arrives exactly as
        /// written here.
        /// </summary>
        public const string PROMPT_MENU_RETURNKEY = "ETURN' KEY";
        public const string PROMPT_MENU_CATAGORY = " CATEGORY:";
        public const string PROMPT_PASSWORD = " PASSWORD:";
        public const string PROMPT_BAD_PASSWORD = "BAD PASSWORD";
        public const string PROMPT_BAD_PASSWORD_DISCONNECT = "DISCONNECT";
        public const string PROMPT_MEMORY_ERROR = "OR (Y/N) ?";

        /// <summary>
        /// GetResponseNoSend returns this text whenever a reply contains character 7, and
        /// FormatSendMessage logs character 7 in the same form. SetPrompt treats it as a failed
        /// main password.
        /// </summary>
        public const string PROMPT_BEL = "(7)";
        /// <summary>
        /// Line endings. Most waits compare the end of the buffer with these, and sCrLf ends almost
        /// every command sent.
        /// </summary>
        public const string sCrLf = "\r\n";
        public const string sLf = "\n";
        public const string sCr = "\r";
        /// <summary>
        /// Log forms of CR and LF. FormatSendMessage and FormatRecvMessage write line breaks in
        /// sent and received text this way, so each log entry stays on one line.
        /// </summary>
        public const string sCrAscii = "(13)";
        public const string sLfAscii = "(10)";


        public const string sPrompt = ">";
        public const string sLPrompt = "L";
        public const string sRPrompt = "R";
        public const string sPPrompt = "P";

        public const string slPrompt = "l>";
        public const string srPrompt = "r>";
        public const string spPrompt = "p>";
        public const string sRemotePassword = "REMOTE PASSWORD";
        public const string sModemPassword = "MODEM PASSWORD";
        public const string sReturnKeyPrompt = "'RETURN' key";
        public const string sCategoryPrompt = "CATEGORY: ";

        /// <summary>
        /// Question prompt awaited after SET MENU and after CLEAR TRANSACTIONS, before the Y or N
        /// answer is sent.
        /// </summary>
        public const string sQuestionMark = "? ";
        /// <summary>
        /// Sent by DoTransactions to list transactions. Its echo marks the header chunk in
        /// CreateXMLForPolling and the header line in FormatRecvMessage.
        /// </summary>
        public const string sCmdShowTransCf = "SHOW TRANS CF";
        public static string sCmdCtrlY = Convert.ToChar(25).ToString();
        public const string sCmdNo = "N";
        public const string sCmdYes = "Y";
        public const string sCmdBackup = "BACKUP";
        public const string sCmdSysBackup = "SYSBACKUP";
        /// <summary>
        /// Text forms for the log. Several share one text, such as sCmdCtrlCAscii and
        /// sNumber3Ascii, which are both "(3)", because they stand for the same character.
        /// </summary>
        public const string sCmdCtrlCAscii = "(3)";
        public const string sCmdCtrlYAscii = "(25)";
        public const string sNumber0Ascii = "(0)";
        public const string sNumber1Ascii = "(1)";
        public const string sNumber2Ascii = "(2)";
        public const string sNumber3Ascii = "(3)";
        public const string sNumber4Ascii = "(4)";
        public const string sNumber5Ascii = "(5)";
        public const string sNumber6Ascii = "(6)";
        public const string sNumber7Ascii = "(7)";
        public const string sNumber8Ascii = "(8)";
        public const string sNumber9Ascii = "(9)";
        public const string sCmdCtrlZAscii = "(26)";
        public const string sCmdSort = "SORT";
        public const string sCmdSlashSlash = "//";
        public const string sBackSpaceAscii = "(8)";
        public const string sBackSpace = "\b";
        /// <summary>
        /// These hold the control characters with codes 0 to 9, not the digit characters. sNumber9
        /// is a tab and sNumber8 a backspace, and FormatSendMessage logs them as "(0)" to "(9)".
        /// </summary>
        public static string sNumber0 = Convert.ToChar(0).ToString();
        public static string sNumber1 = Convert.ToChar(1).ToString();
        public static string sNumber2 = Convert.ToChar(2).ToString();
        public static string sNumber3 = Convert.ToChar(3).ToString();
        public static string sNumber4 = Convert.ToChar(4).ToString();
        public static string sNumber5 = Convert.ToChar(5).ToString();
        public static string sNumber6 = Convert.ToChar(6).ToString();
        /// <summary>
        /// Record terminator. CreateXMLForPolling treats any chunk that contains "//" followed by
        /// CRLF as the end of the listing.
        /// </summary>
        public const string sEndofRecord = "//";
        public const string sCmdBye = "BYE";
        public const string sCmdShowCardSummary = "SHOW CARD SUMMARY";
        public const string sCmdShowVersion = "SHOW VERSION";
        public const string sCmdSetMenu = "SET MENU";
        public const string sCmdPass = "PASS";
        public static string sNumber7 = Convert.ToChar(7).ToString();
        public const string sHashCollan = "#: ";
        public const string sCollanWithSpace = ": ";
        public static string sNumber8 = Convert.ToChar(8).ToString();
        public const string sCmdLi = "li";
        public static string sNumber9 = Convert.ToChar(9).ToString();
        /// <summary>
        /// Signal characters at the end of a record. StripSignalCharacter removes R or X and hands
        /// it back through its sRepeatChar argument.
        /// </summary>
        public const string sTerminateChar = "X";
        public const string sRepeatChar = "R";
        /// <summary>
        /// Modem and device failure words. ThrowException upper-cases the received text and raises
        /// an exception for the first of these it contains.
        /// </summary>
        public const string sNoDialtone = "NO DIAL TONE";
        public const string sNoAnswer = "NO ANSWER";
        public const string sBusy = "BUSY";
        public const string sBadPassword = "BAD PASSWORD";
        public const string sNoCarrier = "NO CARRIER";
        public const string sDoesNotExist = "DOES NOT EXIST";
        /// <summary>
        /// ThrowException counts it only when the whole text is shorter than 10 characters, so
        /// ERROR inside a longer listing does not abort a wait.
        /// </summary>
        public const string sError = "ERROR"; // Result For BACKUP
        public const int iNoCURepeat = 2;
        public const string sCtrlAAscii = "(1)";
        /// <summary>
        /// The trailing space lets a caller append the argument directly after the command word.
        /// </summary>
        public const string sCmdUpdate = "UPDATE ";
        public const string sCmdRestore = "RESTORE ";
        /// <summary>
        /// ClearTransactionsAfterPoll joins these as "CLEAR TRANSACTIONS " + LastTransDate + "
        /// SEQUENCE " + LastTransSequenceNumber + CRLF.
        /// </summary>
        public const string sCmdClearTransactions = "CLEAR TRANSACTIONS ";
        public const string sCmdClearTransactionsSequence = " SEQUENCE ";
        public const string sDollar = "$";
        public const string sOK = "OK";
        /// <summary>
        /// Prefixes that mark each site log line as status, sent, received or error text.
        /// </summary>
        public const string sStatus = "STAT: ";
        public const string sSend = "SEND: ";
        public const string sRecv = "RECV: ";
        public const string sErrr = "ERRR: ";
        public const string sCardBackupRecord = "Record";
        public const string sSiteBackupRecord = "Record";
        public const string sSerial = "SERIAL";
        public const string sEthernet = "ETHERNET";
        public const string sCardAccountNotDefined = "CARD/ACCOUNT STORAGE NOT YET DEFINED";
        /// <summary>
        /// When the reply to the clear request contains this text, ClearTransactionsAfterPoll
        /// answers N and the transactions stay on the device.
        /// </summary>
        public const string sWarning = "-- WARNING -- Some bank transactions have not been sent";
        public const string sStartCommDetail = "=== START COMMDETAIL LOG ===";
        public const string sStopCommDetail = "=== STOP COMMDETAIL LOG ===";

        public const string sTerminalWindowOpen = "Terminal window open";
        public const string sTerminalWindowClose = "Terminal window closed";
        public const string sPassthroughPortOpen = "Passthrough port is now open";
        public const string sPassthroughPortClosed = "Passthrough Port Closed";

        public const string sCleared = "CLEARED";
        public const string sErrorString = "???";
        /// <summary>
        /// WaitForShouldNotEndWithNaN keeps reading while the buffer ends with this text.
        /// </summary>
        public const string sNaN = "<NaN>";

        public const string sOpenParen = "(";

        public const string sLogMailSubject = "ServiceEngine Log";
        public const string sLogMailBody = "Please find an attached log file which you have requested for.";

        /// <summary>
        /// Static, so the parameterless InsertPollTransData runs for only one instance at a time,
        /// on any thread.
        /// </summary>
        static Object locker = new Object();
        /// <summary>
        /// Held by DeadLockUpdateAll around each run of its stored procedure. It is public and
        /// static, so every instance waits on the same object.
        /// </summary>
        public static Object lockerDeadLockUpdate = new Object();
        /// <summary>
        /// Static, so updates of dtSchedulerPollLastResult from all instances run one at a time.
        /// </summary>
        static Object lockerPollLastResult = new Object();

        bool bIsPassThroughPortEnabled = false;
        bool bCalculateMPG = false;

        /// <summary>
        /// Index of the date field in a transaction record. CheckHeader sets it to 2 or 5 from the
        /// header letters, and FindDateandSequenceNumber reads it.
        /// </summary>
        int iDateIndex = 0;
        int lOldBytesToRead = 0;

        /// <summary>
        /// Serial port for non-TCP jobs. The loaders only create it, and every read, write and wait
        /// method here expects it to be configured and open already.
        /// </summary>
        SerialPort objCommPort;

        //Global Variables

        bool bProcessSuccess = false;
        int iBaudRate = 0;
        int iDataBits = 0;
        /// <summary>
        /// COMFSCMenuHandling sets this to true. COMFSCMenuEnable does its work only while it is
        /// true and then resets it to false.
        /// </summary>
        bool bMenuEnabled = false;
        bool bImportPollData = false;
        bool bDisableCardUpdate = false, bPollTankGauge = false;
        /// <summary>
        /// When true, a linked report runs only if IsProcessSuccessful is still true from the step
        /// before it.
        /// </summary>
        bool sAfterSuccess = false;
        bool flagcastlereport = false;
        bool bFlgFleetTrans = false;
        /// <summary>
        /// Fields of the report entry PrintScheduleReports is working on. They are kept on the
        /// instance and overwritten for each entry.
        /// </summary>
        string[] sParameters;
        int iRetries = 0;
        bool bUpdateCardAfterPoll = false, bClearTransAfterPoll = false;
        /// <summary>
        /// bIsProcessSuccessful is the result the log methods write.
        /// PrintScheduleReportsIfLinkedToAnother carries it from one linked report to the next.
        /// </summary>
        bool bIsProcessSuccessful = false, bIsLinkedProcessSuccessful = false;
        int iGaugeType = 0;
        bool bSupportsRec = false;
        int iLinkedPollID = 0;
        bool bLinkedAfterScuccess = false;
        bool bIsPollSuccess = false;
        bool bIsCardUpdateSuccess = false;
        bool bIsCardRestoreSuccess = false;
        bool bIsCardBackupSuccess = false;
        bool bIsSysBackupSuccess = false;
        bool bIsSysRestoreSuccess = false;

        #endregion Public Constants

        #region Public Properties

        #region Common Properties

        private int OldBytesToRead
        {
            get { return lOldBytesToRead; }
            set { lOldBytesToRead = value; }
        }

        /// <summary>
        /// Set by CheckHeader during polling. FindDateandSequenceNumber splits each record on '/'
        /// and reads the date at this index.
        /// </summary>
        public int DateIndex
        {
            get { return iDateIndex; }
            set { iDateIndex = value; }
        }

        /// <summary>
        /// The last polled transaction date, as "MMM dd, yyyy" text. ClearTransactionsAfterPoll
        /// sends it, and clears nothing while it is empty.
        /// </summary>
        public String LastTransDate
        {
            get { return sLastTransDate; }
            set { sLastTransDate = value; }
        }

        /// <summary>
        /// First '/' field of the last polled record, sent as the SEQUENCE argument when clearing
        /// transactions.
        /// </summary>
        public String LastTransSequenceNumber
        {
            get { return sLastTransSequenceNumber; }
            set { sLastTransSequenceNumber = value; }
        }

        public bool IsPassThroughPortEnabled
        {
            get { return bIsPassThroughPortEnabled; }
            set { bIsPassThroughPortEnabled = value; }
        }

        /// <summary>
        /// When true, PrintScheduleReports runs stp_MPGCalculation before writing any export.
        /// </summary>
        public bool CalculateMPG
        {
            get { return bCalculateMPG; }
            set { bCalculateMPG = value; }
        }

        #endregion Common Properties

        #region Properties for Conection With Server

        /// <summary>
        /// Serial settings copied from the scheduler row. The loaders store them here, and the
        /// SerialPort they create is not given these values.
        /// </summary>
        public int BaudRate
        {
            get { return iBaudRate; }
            set { iBaudRate = value; }
        }

        public string Parity
        {
            get { return sParity; }
            set { sParity = value; }
        }
        public int DataBits
        {
            get { return iDataBits; }
            set { iDataBits = value; }
        }

        public string StopBits
        {
            get { return sStopBits; }
            set { sStopBits = value; }
        }

        public string PortName
        {
            get { return sPortName; }
            set { sPortName = value; }
        }

        public string PhoneNumber
        {
            get { return sPhoneNumber; }
            set { sPhoneNumber = value; }
        }

        public string PreDialString
        {
            get { return sPreDialString; }
            set { sPreDialString = value; }
        }

        public string PostDialString
        {
            get { return sPostDialString; }
            set { sPostDialString = value; }
        }

        public string ModemInitString
        {
            get { return sModemInitString; }
            set { sModemInitString = value; }
        }

        public string Password1
        {
            get { return sPassword1; }
            set { sPassword1 = value; }
        }

        public string Password2
        {
            get { return sPassword2; }
            set { sPassword2 = value; }
        }

        public string Password3
        {
            get { return sPassword3; }
            set { sPassword3 = value; }
        }

        public string IPAddress
        {
            get { return sIPAddress; }
            set { sIPAddress = value; }
        }

        public string IPPortNumber
        {
            get { return sIPPortNumber; }
            set { sIPPortNumber = value; }
        }

        public bool MenuEnabled
        {
            get { return bMenuEnabled; }
            set { bMenuEnabled = value; }
        }

        public DataTable ATGCommands
        {
            get { return dtATGCommands; }
            set { dtATGCommands = value; }
        }

        #endregion

        #region Properties for Process

        public string Process
        {
            get { return sProcess; }
            set { sProcess = value; }
        }

        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }

        public bool ImportPollData
        {
            get { return bImportPollData; }
            set { bImportPollData = value; }
        }

        public bool DisableCardUpdate
        {
            get { return bDisableCardUpdate; }
            set { bDisableCardUpdate = value; }
        }

        public bool PollTankGauge
        {
            get { return bPollTankGauge; }
            set { bPollTankGauge = value; }
        }
        //Added on 03/04/2007 : For Report Scheduler
        public string ReportParameters
        {
            get { return sReportParameters; }
            set { sReportParameters = value; }
        }

        public string LinkNext
        {
            get { return sLinkNext; }
            set { sLinkNext = value; }
        }

        public bool AfterSuccess
        {
            get { return sAfterSuccess; }
            set { sAfterSuccess = value; }
        }

        /// <summary>
        /// The loaders parse the Retries column with Convert.ToInt16, so the value must fit in a
        /// short.
        /// </summary>
        public int Retries
        {
            get { return iRetries; }
            set { iRetries = value; }
        }
        //Added on June 29 2007 for tank gauge connection
        public int GaugeType
        {
            get { return iGaugeType; }
            set { iGaugeType = value; }
        }
        //Added on Sept 7 2007 for tank gauge connection
        public string LinkToAnother
        {
            get { return sLinkToAnother; }
            set { sLinkToAnother = value; }
        }

        public bool UpdateCardAfterPoll
        {
            get { return bUpdateCardAfterPoll; }
            set { bUpdateCardAfterPoll = value; }
        }

        public bool ClearTransAfterPoll
        {
            get { return bClearTransAfterPoll; }
            set { bClearTransAfterPoll = value; }
        }

        /// <summary>
        /// Read by UpdateSchedulerLog, UpdateSchedulerPollLog and the print-report log. In a linked
        /// report chain, one report's result decides whether the next AfterSuccess report runs.
        /// </summary>
        public bool IsProcessSuccessful
        {
            get { return bIsProcessSuccessful; }
            set { bIsProcessSuccessful = value; }
        }

        bool IsLinkedProcessSuccessful
        {
            get { return bIsLinkedProcessSuccessful; }
            set { bIsLinkedProcessSuccessful = value; }
        }

        /// <summary>
        /// The writer DoTransactions builds its XML on, and whose text the parameterless
        /// InsertPollTransData sends. If it is not replaced between polls, a new XML document is
        /// appended after the old one in the same buffer.
        /// </summary>
        public StringWriter ImportPollDataOnFailed
        {
            get { return swImportPollData; }
            set { swImportPollData = value; }
        }


        #endregion

        /// <summary>
        /// Connection kind from the DefaultConn column. The FSC scheduler loader treats "TCPIP" as
        /// TCP, and the ATG loaders treat "4" the same way.
        /// </summary>
        public string ConnectionType
        {
            get { return sConnectionType; }
            set { sConnectionType = value; }
        }

        public SerialPort CommPort
        {
            get { return objCommPort; }
            set { objCommPort = value; }
        }

        /// <summary>
        /// Site id text. FormatStatusMessage runs it through Convert.ToInt32, so a non-numeric id
        /// makes status logging throw, while an empty id skips it.
        /// </summary>
        public string SiteID
        {
            get { return sSiteId; }
            set { sSiteId = value; }
        }


        public bool ProcessSuccess
        {
            get { return bProcessSuccess; }
            set { bProcessSuccess = value; }
        }

        public bool SupportsReconcilation
        {
            get { return bSupportsRec; }
            set { bSupportsRec = value; }
        }


        public string GaugePassword
        {
            get { return sGaugePassword; }
            set { sGaugePassword = value; }
        }

        int LinkedPollID
        {
            get { return iLinkedPollID; }
            set { iLinkedPollID = value; }
        }

        public string PollID
        {
            get { return sPollID; }
            set { sPollID = value; }
        }

        #region Service Result Properties

        public bool IsPollSuccess
        {
            get { return bIsPollSuccess; }
            set { bIsPollSuccess = value; }
        }

        public bool IsCardUpdateSuccess
        {
            get { return bIsCardUpdateSuccess; }
            set { bIsCardUpdateSuccess = value; }
        }

        public bool IsCardRestoreSuccess
        {
            get { return bIsCardRestoreSuccess; }
            set { bIsCardRestoreSuccess = value; }
        }

        public bool IsCardBackupSuccess
        {
            get { return bIsCardBackupSuccess; }
            set { bIsCardBackupSuccess = value; }
        }

        public bool IsSysBackupSuccess
        {
            get { return bIsSysBackupSuccess; }
            set { bIsSysBackupSuccess = value; }
        }

        public bool IsSysRestoreSuccess
        {
            get { return bIsSysRestoreSuccess; }
            set { bIsSysRestoreSuccess = value; }
        }

        #endregion

        #endregion Public Properties

        #region PrintReports

        /// <summary>
        /// Runs every scheduled export in ReportParameters. It first recalculates MPG if that is
        /// set. Then, for each '&amp;'-separated report, it takes the file type from field 0,
        /// queries the data through GetExportData into dsExport and writes it through Export. The
        /// first exception is logged and rethrown, so the reports after it in the list do not run.
        /// </summary>
        public void PrintScheduleReports()
        {

            try
            {


                // Captured once per call, so every file written in this run gets the same date
                // suffix.
                sDateTimeFrmt = DateTime.Now.ToShortDateString();
                if (CalculateMPG)
                {
                    CalculateMPGForNewTransactions();
                }

                char[] Separator = { '&' };
                // RemoveEmptyEntries drops empty pieces, so "a&&b" yields two reports and an empty
                // ReportParameters yields none.
                String[] arrReport = ReportParameters.Split(Separator, StringSplitOptions.RemoveEmptyEntries);

                foreach (String sReport in arrReport)
                {
                    sParameters = sReport.Split(';');//222;Statements Summary;2/1/2007 12:00:00 AM;3/26/2007 11:59:59 PM;05;06;MM/dd/yyyy;True;M4 Fleet Maint/Station Reports;AccountName
                    if (sParameters[0] != null)
                    {
                        // Field 0 is the file type. Export types need fields up to 13, and the
                        // other types need field 14, or the index throws IndexOutOfRangeException.
                        string type = sParameters[0].ToString();
                        // Field 12 is both the report name kept in sFileName and the file-type
                        // argument passed to GetExportData.
                        sFileName = sParameters[12].ToString();

                        // File types treated as exports. Any other type goes to the relative-date
                        // branch below.
                        if (type.Contains("sdf") || type.EndsWith("csv") || type.Contains("txt") || type.Contains("Xml")
                            || type.Contains("Excel") || type.Contains("CSVFileForCastle") || type.Contains("XLSFileForCastle")
                            || type.Contains("CSVFile"))

                        {
                            // Any field 0 or 1 that contains "All" is replaced by exactly "All".
                            // The type was read before this line, so the export mode does not
                            // change.
                            if (sParameters[0].ToString().Contains("All"))
                                sParameters[0] = "All";
                            if (sParameters[1].ToString().Contains("All"))
                                sParameters[1] = "All";

                            // Convert.ToBoolean needs "True" or "False" text, in any case, in
                            // fields 13 and 10. Any other text throws FormatException.
                            flagcastlereport = Convert.ToBoolean(sParameters[13]);
                            bFlgFleetTrans = Convert.ToBoolean(sParameters[10]);
                            // Fields 1 to 9 are passed in order as site, account, export status,
                            // network, manual, export-all flag, start date, end date and group.
                            // Then come the fleet flag, the user name from field 11, the type from
                            // field 12 and bCastleReport.
                            dsExport = GetExportData(sParameters[1].ToString(), sParameters[2].ToString(),
                                sParameters[3].ToString(), sParameters[4].ToString(), sParameters[5].ToString(),
                                sParameters[6].ToString(), sParameters[7].ToString(), sParameters[8].ToString(),
                                sParameters[9].ToString(), bFlgFleetTrans, sParameters[11].ToString(),
                                sParameters[12].ToString(), flagcastlereport);
                            Export(type);
                        }

                        else
                        {
                            // Field 14 is an index for CalCulateRelativeDate. Its "from;to" result
                            // is split and written back into fields 8 and 9.
                            string[] spDate = CalCulateRelativeDate(sParameters[14].ToString()).Split(';');
                            sParameters[8] = spDate[0].ToString();//RenDate.Text (working date) Start date
                            sParameters[9] = spDate[1].ToString();//RenDateEnd.Text (working date) End date
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Like most methods here, it logs to the SEMessages exception log and rethrows
                // with throw;, which keeps the original stack trace for the caller.
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "PrintScheduleReports()", LogLevelFlag.Constant);
                throw;

            }
        } //End Function

        /// <summary>
        /// Turns a period index into "from;to" text. Each part is a short date in the current
        /// culture plus " 00:00:00" or " 23:59:59". Ranges that end today leave sToDate empty, and
        /// it is filled in below. An index not listed yields an empty from part.
        /// </summary>
        private string CalCulateRelativeDate(string sIndex)
        {
            try
            {
                string sFromDate = string.Empty;
                string sToDate = string.Empty;
                DateTime sTempDate;
                sTempDate = DateTime.Now;
                int month = sTempDate.Month;
                int year1;
                // Any year divisible by 4 counts as a leap year. The Last Month and Last Two/Three
                // Month cases use this to size February.
                if ((sTempDate.Year) % 4 == 0)
                {
                    year1 = 1;
                }
                else
                {
                    year1 = 0;
                }

                bool year = year1 == 1;
                switch (sIndex)
                {
                    // Today only: from midnight today, with the end filled in below as today
                    // 23:59:59.
                    case "0": // Today
                        sFromDate = sTempDate.Date.ToShortDateString() + " 00:00:00";
                        break;
                    // Cases 1 to 6 end yesterday at 23:59:59 and start that many days back. Index
                    // 3 run on the 10th covers the 7th to the 9th.
                    case "1": // Yesterday
                        sFromDate = Convert.ToString(sTempDate.AddDays(-1).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    case "2": // Last Two Days
                        sFromDate = Convert.ToString(sTempDate.AddDays(-2).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    case "3": // Last Three Days
                        sFromDate = Convert.ToString(sTempDate.AddDays(-3).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    case "4": // Last Four Days
                        sFromDate = Convert.ToString(sTempDate.AddDays(-4).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    case "5": // Last Five Days
                        sFromDate = Convert.ToString(sTempDate.AddDays(-5).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    case "6": // Last Six Days
                        sFromDate = Convert.ToString(sTempDate.AddDays(-6).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // FindDayOfWeek numbers Sunday as 1, so going back one less than that number
                    // lands on this week's Sunday. On a Wednesday (4) it goes back 3 days.
                    case "7": // Current Week
                        sFromDate = Convert.ToString(sTempDate.AddDays(-(FindDayOfWeek() - 1)).ToShortDateString()) + " 00:00:00";
                        break;
                    // Runs from the Sunday before last to last Saturday. On Wednesday the 17th
                    // FindDayOfWeek is 4, so from is 10 days back, the 7th, and to is 4 days back,
                    // the 13th.
                    case "8": //Last Week
                        sFromDate = Convert.ToString(sTempDate.AddDays(-(FindDayOfWeek() + 6)).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-FindDayOfWeek()).ToShortDateString()) + " 23:59:59";
                        break;
                    // Same end as Last Week, but starting one or two weeks earlier: 13 or 20 extra
                    // days are subtracted instead of 6.
                    case "9": // Last Two Week
                        sFromDate = Convert.ToString(sTempDate.AddDays(-(FindDayOfWeek() + 13)).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-FindDayOfWeek()).ToShortDateString()) + " 23:59:59";
                        break;
                    case "10":// Last Three Week
                        sFromDate = Convert.ToString(sTempDate.AddDays(-(FindDayOfWeek() + 20)).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-FindDayOfWeek()).ToShortDateString()) + " 23:59:59";
                        break;
                    // Going back Day - 1 days reaches the first of the current month. The end is
                    // left for the today default.
                    case "11": //Current Month
                        sFromDate = Convert.ToString(sTempDate.AddDays(-sTempDate.Day + 1).ToShortDateString()) + " 00:00:00";
                        break;
                    // Going back Day days reaches the last day of the previous month, and the
                    // previous month's length minus one more days reaches its first day. On May
                    // 15, 15 + 29 = 44 days back gives April 1, and to, 15 days back, is April 30.
                    case "12":// Last Month
                        switch (month)
                        {
                            case 5:
                            case 7:
                            case 10:
                            case 12: // Last Month for 30 days month
                                DateTime from30 = sTempDate.AddDays(-sTempDate.Day - 29);
                                sFromDate = Convert.ToString(from30.ToShortDateString()) + " 00:00:00";
                                break;
                            // In March the previous month is February: 29 days when year is true,
                            // 28 otherwise. On March 10 of a leap year, 10 + 28 = 38 days back is
                            // February 1.
                            case 3: // Last Month for 29/28 days
                                if (year)
                                {
                                    DateTime from29 = sTempDate.AddDays(-sTempDate.Day - 28);
                                    sFromDate = Convert.ToString(from29.ToShortDateString()) + " 00:00:00";
                                }
                                else
                                {
                                    DateTime from28 = sTempDate.AddDays(-sTempDate.Day - 27);
                                    sFromDate = Convert.ToString(from28.ToShortDateString()) + " 00:00:00";
                                }
                                break;
                            // Months that follow a 31-day month. On August 5, 5 + 30 = 35 days
                            // back is July 1.
                            case 1:
                            case 2:
                            case 8:
                            case 4:
                            case 6:
                            case 9:
                            case 11: // Last Month for 31 days month
                                DateTime from31 = sTempDate.AddDays(-sTempDate.Day - 30);
                                sFromDate = Convert.ToString(from31.ToShortDateString()) + " 00:00:00";
                                break;
                        }
                        // Going back Day days always lands on the last day of the previous month,
                        // so every month case ends there.
                        DateTime to = sTempDate.AddDays(-sTempDate.Day);
                        sToDate = Convert.ToString(to.ToShortDateString()) + " 23:59:59";
                        break;
                    // The two previous months. On May 15, 15 + 60 = 75 days back is March 1, and
                    // to is April 30.
                    case "13": // Last Two Month
                        switch (month)
                        {
                            case 1:
                            case 8:
                            case 6:
                            case 11:
                            case 5:
                            case 7:
                            case 10:
                            case 12: // Last Two Month for 61 days month
                                DateTime from61Day = sTempDate.AddDays(-sTempDate.Day - 60);
                                sFromDate = Convert.ToString(from61Day.ToShortDateString()) + " 00:00:00";
                                break;
                            // In April the two previous months are February and March. In a leap
                            // year on April 10, 10 + 59 = 69 days back is February 1.
                            case 4:// Last Two Month for 60 days month
                                if (year)
                                {
                                    DateTime from60 = sTempDate.AddDays(-sTempDate.Day - 59);
                                    sFromDate = Convert.ToString(from60.ToShortDateString()) + " 00:00:00";
                                }
                                else
                                {
                                    DateTime from59 = sTempDate.AddDays(-sTempDate.Day - 58);
                                    sFromDate = Convert.ToString(from59.ToShortDateString()) + " 00:00:00";
                                }
                                break;
                            case 9:
                            case 2: // Last Two Month for 62 days month
                                DateTime from62 = sTempDate.AddDays(-sTempDate.Day - 61);
                                sFromDate = Convert.ToString(from62.ToShortDateString()) + " 00:00:00";
                                break;
                            case 3: // Last Two Month for 59/58 days month
                                DateTime from59_58 = sTempDate.AddDays(-sTempDate.Day - 58);
                                sFromDate = Convert.ToString(from59_58.ToShortDateString()) + " 00:00:00";
                                break;
                        }
                        DateTime torymon = sTempDate.AddDays(-sTempDate.Day);
                        sToDate = Convert.ToString(torymon.ToShortDateString()) + " 23:59:59";
                        break;
                    // The three previous months. The code first steps back two months, then back
                    // the current day plus one month's length. On June 15, two months back is
                    // April 15, and 15 + 30 more days back is March 1. The range ends May 31.
                    case "14"://Last Three Month
                        switch (month)
                        {
                            case 1:
                            case 8:
                            case 4:
                            case 6:
                            case 11:
                            case 10: // Last Three Month for 91 days month 
                                DateTime monthdate = sTempDate.AddMonths(-2);

                                DateTime date = monthdate.AddDays(-sTempDate.Day - 30);
                                sFromDate = Convert.ToString(date.ToShortDateString()) + " 00:00:00";
                                break;
                            case 9:
                            case 2:
                            case 7:
                            case 12:
                                DateTime monthdate91 = sTempDate.AddMonths(-2);

                                DateTime date92 = monthdate91.AddDays(-sTempDate.Day - 29);
                                sFromDate = Convert.ToString(date92.ToShortDateString()) + " 00:00:00";
                                break;// Last Three Month for 92 days month
                            case 3:
                                DateTime monthdate3 = sTempDate.AddMonths(-2);

                                DateTime date93 = monthdate3.AddDays(-sTempDate.Day - 30);
                                sFromDate = Convert.ToString(date93.ToShortDateString()) + " 00:00:00";
                                break;// Last Three Month for 61/60 days month
                            case 5:
                                if (year)
                                {
                                    DateTime monthdate5 = sTempDate.AddMonths(-2);

                                    DateTime date94 = monthdate5.AddDays(-sTempDate.Day - 28);
                                    sFromDate = Convert.ToString(date94.ToShortDateString()) + " 00:00:00";
                                }
                                else
                                {
                                    DateTime monthdate93 = sTempDate.AddMonths(-2);

                                    DateTime date943 = monthdate93.AddDays(-sTempDate.Day - 27);
                                    sFromDate = Convert.ToString(date943.ToShortDateString()) + " 00:00:00";
                                }
                                break;
                        }

                        // The three-month range ends on the last day of the previous month, the
                        // same rule as the other month cases.
                        DateTime torydate = sTempDate.AddDays(-sTempDate.Day);
                        sToDate = Convert.ToString(torydate.ToShortDateString()) + " 23:59:59";
                        break;
                    // FindQuarterOfYear gives 3, 4 or 5 months back. In April: from is the first
                    // of January and to is the first of April less a day, which is March 31.
                    case "15": // Last Quarter
                        sFromDate = Convert.ToString(sTempDate.AddDays(-sTempDate.Day + 1).AddMonths(-FindQuarterOfYear()).ToShortDateString()) + " 00:00:00";
                        // The end adds 3 months to the quarter start and then steps back one day.
                        // In June FindQuarterOfYear gives 5, so from is January 1 and to is April
                        // 1 less a day, March 31.
                        sToDate = Convert.ToString(sTempDate.AddDays(-sTempDate.Day + 1).AddMonths(-FindQuarterOfYear() + 3).AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // Year to date: going back Month - 1 months and Day - 1 days reaches January 1
                    // of this year, and the end defaults to today.
                    case "16":
                        sFromDate = Convert.ToString(sTempDate.AddMonths(-sTempDate.Month + 1).AddDays(-sTempDate.Day + 1).ToShortDateString()) + " 00:00:00";
                        break;
                    // The previous calendar year. From is January 1 of last year, and going back
                    // DayOfYear days from today lands on December 31 of last year.
                    case "17": // Last Year
                        sFromDate = Convert.ToString(sTempDate.AddYears(-1).AddMonths(-sTempDate.Month + 1).AddDays(-sTempDate.Day + 1).ToShortDateString()) + " 00:00:00";
                        sToDate = Convert.ToString(sTempDate.AddDays(-sTempDate.DayOfYear).ToShortDateString()) + " 23:59:59";
                        break;
                }

                // Ranges that end today (indexes 0, 7, 11 and 16, and any index not listed) get
                // today at 23:59:59 here.
                sToDate = sToDate.Equals(string.Empty) ? sTempDate.ToShortDateString() + " 23:59:59" : sToDate;
                // PrintScheduleReports splits the result on ';', and it always contains exactly
                // one separator.
                string sDate = sFromDate + ";" + sToDate;

                return sDate;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CalCulateRelativeDate()", LogLevelFlag.Constant);
                throw;
            }
        }

        /// <summary>
        /// Maps DayOfWeek to 1 for Sunday through 7 for Saturday, which is the enum value plus one.
        /// The week cases in CalCulateRelativeDate rely on this numbering.
        /// </summary>
        private int FindDayOfWeek()
        {
            try
            {
                int CurWeekDay = 0;
                DateTime dtday = DateTime.Now;

                switch (dtday.DayOfWeek)
                {
                    case DayOfWeek.Friday:
                        CurWeekDay = 6;
                        break;
                    case DayOfWeek.Monday:
                        CurWeekDay = 2;
                        break;
                    case DayOfWeek.Saturday:
                        CurWeekDay = 7;
                        break;
                    case DayOfWeek.Sunday:
                        CurWeekDay = 1;
                        break;
                    case DayOfWeek.Thursday:
                        CurWeekDay = 5;
                        break;
                    case DayOfWeek.Tuesday:
                        CurWeekDay = 3;
                        break;
                    case DayOfWeek.Wednesday:
                        CurWeekDay = 4;
                        break;
                }
                return CurWeekDay;
            }
            catch (Exception ex)
            {

                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FindDayOfWeek()", LogLevelFlag.Constant);
                throw;
            }
        }


        /// <summary>
        /// Returns how many months back from the first of this month the previous quarter starts.
        /// It is 3 when month mod 3 is 1 (January, April, July, October), 4 in a quarter's second
        /// month and 5 in its third.
        /// </summary>
        private int FindQuarterOfYear()
        {
            try
            {
                int CurDate = DateTime.Now.Month;
                int value = 0;
                switch (CurDate % 3)
                {
                    case 1:
                        value = 3;
                        break;
                    case 2:
                        value = 4;
                        break;
                    case 0:
                        value = 5;
                        break;
                }
                return value;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FindQuarterOfYear()", LogLevelFlag.Constant);
                throw;
            }

        }

        /// <summary>
        /// Writes the first table of dsExport as plain text with no separator between cells and a
        /// CRLF after each row. The file goes to sExpFilePath with an .sdf or .txt extension.
        /// </summary>
        public void TextFormat()
        {

            try
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i <= (dsExport.Tables[0].Rows.Count - 1); i++)
                {
                    for (int j = 0; j <= (dsExport.Tables[0].Columns.Count - 1); j++)
                    {
                        // For report names containing the checked marker, the last column is
                        // left-padded with zeros to three characters. "7" becomes "007" and "42"
                        // becomes "042", while longer values are unchanged.
                        if (sFileName != null && sFileName.Contains("K3000/FSC"))  /////K3000/FSC ASCII SDF
                        {
                            if (j == dsExport.Tables[0].Columns.Count - 1)
                            {
                                if (dsExport.Tables[0].Rows[i][j].ToString().Length == 0)
                                {
                                    builder.Append("000");
                                }
                                if (dsExport.Tables[0].Rows[i][j].ToString().Length == 1)
                                {
                                    builder.Append("00");
                                }
                                if (dsExport.Tables[0].Rows[i][j].ToString().Length == 2)
                                {
                                    builder.Append("0");
                                }
                            }
                            builder.Append(dsExport.Tables[0].Rows[i][j].ToString());
                            // Replace works on the whole builder. So unless the current column is
                            // DrvrName, every '.' written so far is removed, not just the dots in
                            // this cell.
                            if (!(dsExport.Tables[0].Columns[j].ColumnName == "DrvrName"))
                            {
                                builder.Replace(".", "");
                                builder.Replace(".", "");
                            }
                        }
                        else
                        {
                            builder.Append(dsExport.Tables[0].Rows[i][j].ToString());

                        }
                    }
                    builder.Append(sCrLf);
                }
                // Names with an SDF marker turn the boolean marker words into 1, 0 or empty. Other
                // names, except the one excluded above, lose every '.' and ':' in the output.
                if (sFileName != null && !sFileName.Contains("K3000/M4 Fleet Maint"))
                {
                    if (sFileName.Contains("ASCII SDF") || sFileName.Contains("Extended ASCII SDF") || sFileName.Contains("K3000/FSC"))
                    {
                        builder.Replace("Reciepttrue", "1");
                        builder.Replace("Recieptfalse", "0");
                        builder.Replace("Manualtrue", "1");
                        builder.Replace("Manualfalse", "");
                        builder.Replace("IsFalse", "0");
                        builder.Replace("IsTrue", "1");
                    }
                    else
                    {
                        builder.Replace(".", "");
                        builder.Replace(":", "");
                    }
                }
                // "ASCII SDF" in sFileName gives an .sdf file, and anything else gives .txt.
                if (sFileName != null && sFileName.Contains("ASCII SDF"))
                    File.WriteAllText(sExpFilePath + "/" + sExpRptFileName + ".sdf", builder.ToString());
                else
                    File.WriteAllText(sExpFilePath + "/" + sExpRptFileName + ".txt", builder.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "TextFormat()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Passes the thirteen export filters to stp_GetDataToExport. Dates and flags go as VarChar
        /// text exactly as the caller supplied them, so their format must suit the procedure.
        /// </summary>
        public DataSet GetExportData(string siteId, string acctNum, string exportStatus, string nwTrans, string manTrans, string exportAll, string startDate, string endDate, string sGroupId, bool bFlagasFleetTrans, string suserName, string sType, bool bCastleReport)
        {
            try
            {
                SqlParameter[] arParms = new SqlParameter[13];
                arParms[0] = new SqlParameter("@vSiteId", System.Data.SqlDbType.NVarChar);
                arParms[0].Value = siteId;
                arParms[1] = new SqlParameter("@vAccountNumber", System.Data.SqlDbType.VarChar);
                arParms[1].Value = acctNum;
                arParms[2] = new SqlParameter("@vExportStatus", System.Data.SqlDbType.VarChar);
                arParms[2].Value = exportStatus;
                arParms[3] = new SqlParameter("@vNetworkTrans", System.Data.SqlDbType.VarChar);
                arParms[3].Value = nwTrans;
                arParms[4] = new SqlParameter("@vManualEntry", System.Data.SqlDbType.VarChar);
                arParms[4].Value = manTrans;
                arParms[5] = new SqlParameter("@bExportAll", System.Data.SqlDbType.VarChar);
                arParms[5].Value = exportAll;
                arParms[6] = new SqlParameter("@dStartDate", System.Data.SqlDbType.VarChar);
                arParms[6].Value = startDate;
                arParms[7] = new SqlParameter("@dEndDate", System.Data.SqlDbType.VarChar);
                arParms[7].Value = endDate;
                arParms[8] = new SqlParameter("@vGroupId", sGroupId);
                arParms[9] = new SqlParameter("@bFlagasFleetTrans", bFlagasFleetTrans);
                arParms[10] = new SqlParameter("@vLoginName", System.Data.SqlDbType.VarChar);
                arParms[10].Value = suserName;
                arParms[11] = new SqlParameter("@vFileType", System.Data.SqlDbType.VarChar);
                arParms[11].Value = sType; //added on 3.3.0.28 for file type textfile or csv file
                arParms[12] = new SqlParameter("@bCastleReport", bCastleReport);

                // The writers read only Tables[0] of the returned set.
                return DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetDataToExport", arParms);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetExportData()", LogLevelFlag.Constant);
                throw;

            }
        } //End Function

        /// <summary>
        /// Builds the export file name and sends the data to one writer chosen by the file type in
        /// SelMode. The checks run in order, so a type that passes several tests goes to the first
        /// one: a type containing both Xml and csv is written as XML.
        /// </summary>
        public void Export(string SelMode)
        {
            try
            {
                Random rnd = new Random();
                // The name is sFileName + "_" + the run date, with '/' and '-' turned into '_' and
                // ':' into '.'. A short date in M/d/yyyy form becomes M_d_yyyy, so the name holds
                // no path separators.
                sExpRptFileName = sFileName.Replace("/", "_");
                sExpRptFileName = sExpRptFileName + "_" + sDateTimeFrmt;
                sExpRptFileName = sExpRptFileName.Replace("-", "_");
                sExpRptFileName = sExpRptFileName.Replace(":", ".");
                sExpRptFileName = sExpRptFileName.Replace("/", "_");
                // Makes sure the export folder exists before any writer opens a file in it.
                CreateDirectory(sExpFilePath + "/");

                if (SelMode.Contains("Xml"))
                {
                    CreateXmlReport();
                }
                else if (SelMode.Contains("Excel"))
                {
                    CreateExcelFile();
                }
                else if (SelMode == "CSVFile" || SelMode == "CSVFileAll")
                {
                    // This test needs an exact match, so "CSVFileForCastle" falls through to its
                    // own branch below.
                    CreatreCSVFile();
                }
                else if (SelMode.Contains("XLSFileForCast"))
                {
                    CreateXLSFileForCastle();
                }
                else if (SelMode.Contains("CSVFileForCast"))
                {
                    CreateCSVFileForCastle();
                }

                else if (SelMode.Contains("txt"))
                {
                    TextFormat();
                }
                else if (SelMode.Contains("sdf"))
                {
                    TextFormat();
                }

                else if (SelMode.EndsWith("csv"))
                {
                    CreatreCSVFile();
                }
                // Cleared after each export, so the next report builds its own name.
                sExpRptFileName = "";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "Export()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Writes dsExport as CSV with one line per row. Listed numeric and date columns are
        /// written bare, and every other value is wrapped in double quotes.
        /// </summary>
        private void CreatreCSVFile()
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                foreach (DataRow dr in dsExport.Tables[0].Rows)
                {
                    foreach (DataColumn dc1 in dsExport.Tables[0].Columns)
                    {
                        // These column names are written without quotes.
                        if (dc1.ColumnName == "Date" || dc1.ColumnName == "Price" || dc1.ColumnName == "Odometer" ||
                            dc1.ColumnName == "DtConv" || dc1.ColumnName == "Quantity" || dc1.ColumnName == "Qty"
                            || dc1.ColumnName == "MiscKeyBoard" || dc1.ColumnName == "Odom" || dc1.ColumnName == "TransTotal")
                        {
                            builder.Append(dr[dc1.ColumnName].ToString() + ",");
                        }
                        else
                        {
                            builder.Append('"' + dr[dc1.ColumnName].ToString() + '"' + ",");
                        }
                    }
                    // Replaces the boolean marker words in all text built so far. Reciepttrue
                    // becomes 1, and Manualfalse becomes empty.
                    builder.Replace("Reciepttrue", "1");
                    builder.Replace("Recieptfalse", "0");
                    builder.Replace("IsFalse", "0");
                    builder.Replace("IsTrue", "1");
                    builder.Replace("Manualtrue", "1");
                    builder.Replace("Manualfalse", "");
                    // Removes this row's trailing comma, which is the last comma in the builder at
                    // this point.
                    builder.Remove(builder.ToString().LastIndexOf(','), 1);
                    builder.AppendLine();
                }
                File.WriteAllText(sExpFilePath + "/" + sExpRptFileName + ".csv", builder.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreatreCSVFile()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Writes one Table element per row under NewDataset, with a fixed list of child elements.
        /// The document is built in memory and then copied to an .xml file. Every listed column
        /// must exist in Tables[0], or the row lookup throws.
        /// </summary>
        private void CreateXmlReport()
        {
            try
            {
                CreateDirectory(sExpFilePath + "/");
                MemoryStream mStream = new MemoryStream();
                XmlTextWriter xWriter = new XmlTextWriter(mStream, Encoding.UTF8);
                xWriter.Formatting = Formatting.Indented;

                xWriter.WriteStartDocument();
                xWriter.WriteStartElement("NewDataset");
                for (int i = 0; i < dsExport.Tables[0].Rows.Count; i++)
                {
                    xWriter.WriteStartElement("Table");
                    // _x002F_ is the XmlConvert encoding of '/', needed because "Single/Driver" is
                    // not a valid element name.
                    xWriter.WriteElementString("Single_x002F_Driver", dsExport.Tables[0].Rows[i]["Single/Driver"].ToString());
                    xWriter.WriteElementString("Vehicle", dsExport.Tables[0].Rows[i]["Vehicle"].ToString());

                    // The Date value is parsed with the current culture and written back as a
                    // short date, which drops any time part.
                    DateTime date = DateTime.Parse(dsExport.Tables[0].Rows[i]["Date"].ToString());


                    xWriter.WriteElementString("Date", date.ToShortDateString());

                    xWriter.WriteElementString("TransTime", dsExport.Tables[0].Rows[i]["TransTime"].ToString());
                    xWriter.WriteElementString("TransNum", dsExport.Tables[0].Rows[i]["TransNum"].ToString());
                    xWriter.WriteElementString("SeqNum", dsExport.Tables[0].Rows[i]["SeqNum"].ToString());
                    xWriter.WriteElementString("SiteId", dsExport.Tables[0].Rows[i]["SiteId"].ToString());
                    xWriter.WriteElementString("Pump", dsExport.Tables[0].Rows[i]["Pump"].ToString());
                    xWriter.WriteElementString("ProdId", dsExport.Tables[0].Rows[i]["ProdId"].ToString());
                    xWriter.WriteElementString("Quantity", dsExport.Tables[0].Rows[i]["Quantity"].ToString());
                    xWriter.WriteElementString("Price", dsExport.Tables[0].Rows[i]["Price"].ToString());
                    xWriter.WriteElementString("Odom", dsExport.Tables[0].Rows[i]["Odom"].ToString());
                    xWriter.WriteElementString("MiscKeyBoard", dsExport.Tables[0].Rows[i]["MiscKeyBoard"].ToString());
                    xWriter.WriteElementString("Account", dsExport.Tables[0].Rows[i]["Account"].ToString());
                    xWriter.WriteElementString("AcctName", dsExport.Tables[0].Rows[i]["AcctName"].ToString());
                    xWriter.WriteElementString("DrvrName", dsExport.Tables[0].Rows[i]["DrvrName"].ToString());
                    xWriter.WriteElementString("VehcName", dsExport.Tables[0].Rows[i]["VehcName"].ToString());
                    xWriter.WriteElementString("ConvType", dsExport.Tables[0].Rows[i]["ConvType"].ToString());
                    xWriter.WriteElementString("DtConv", dsExport.Tables[0].Rows[i]["DtConv"].ToString());
                    xWriter.WriteElementString("RcptPrn", dsExport.Tables[0].Rows[i]["RcptPrn"].ToString());
                    xWriter.WriteElementString("Manual", dsExport.Tables[0].Rows[i]["Manual"].ToString());
                    xWriter.WriteElementString("NetworkTrans", dsExport.Tables[0].Rows[i]["NetworkTrans"].ToString());
                    xWriter.WriteElementString("UMeas", dsExport.Tables[0].Rows[i]["UMeas"].ToString());
                    xWriter.WriteElementString("TCode", dsExport.Tables[0].Rows[i]["TCode"].ToString());
                    xWriter.WriteEndElement();
                }
                xWriter.WriteEndElement();
                xWriter.WriteEndDocument();
                xWriter.Flush();
                // Closing the writer also closes mStream, but MemoryStream.ToArray still returns
                // the bytes of a closed stream.
                xWriter.Close();
                //Calculate the size of the stream
                byte[] buffer = mStream.ToArray();

                string fileExtension = "xml";
                FileStream fileStream = new FileStream(sExpFilePath + "//" + sExpRptFileName + "." + fileExtension, FileMode.Create);

                //Write the stream contents(xml file) to a file stream
                fileStream.Write(buffer, 0, Convert.ToInt32(buffer.Length));
                fileStream.Close();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateXmlReport()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Reshapes dsExport in place, then writes it as an HTML table with spreadsheet markup and
        /// an .xls extension, so a spreadsheet program opens it as a worksheet.
        /// </summary>
        private void CreateXLSFileForCastle()
        {
            try
            {
                // Columns.Remove throws ArgumentException when a column is missing, so the query
                // must return sno, compName, FuelSiteName and tempSiteId.
                dsExport.Tables[0].Columns.Remove("sno");
                dsExport.Tables[0].Columns.Remove("compName");
                dsExport.Tables[0].Columns.Remove("FuelSiteName");
                dsExport.Tables[0].Columns.Remove("tempSiteId");
                dsExport.Tables[0].Columns["FuelSiteValue"].ColumnName = "Fuel Site";

                // An expression column that copies compValue under the heading "Comp. #", moved to
                // position 4.
                DataColumn dc = new DataColumn("Comp. #");
                dc.Expression = "compValue";
                dsExport.Tables[0].Columns.Add(dc);
                dc.SetOrdinal(4);

                StringBuilder builder = new StringBuilder();
                // The Office namespaces and the ExcelWorkbook block make a spreadsheet program
                // open the HTML as a worksheet named after the table.
                builder.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
                builder.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
                builder.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
                builder.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>"
                    + dsExport.Tables[0].TableName + "</x:Name><x:WorksheetOptions>");
                builder.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
                builder.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
                builder.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
                builder.Append("<![endif]--></head><body><table>");


                string footer = "</table></body></html>";

                StringBuilder sb = new StringBuilder();
                string sStyle = string.Empty;
                sb.Append("<tr>");
                // Header row. A column named exactly compValue is shown as "Comp. #".
                foreach (DataColumn column in dsExport.Tables[0].Columns)
                {
                    if (column.ColumnName == "compValue")
                        sb.Append("<td>Comp. #</td>");
                    else
                        sb.Append("<td>" + column.ColumnName + "</td>");
                }
                sb.Append("</tr>");
                foreach (DataRow dr in dsExport.Tables[0].Rows)
                {
                    sb.Append("<tr>");
                    for (int i = 0; i < dsExport.Tables[0].Columns.Count; i++)
                    {
                        // Styling goes by position after the reshape. Column 8 gets a two-decimal
                        // number format, and columns 1 and 2 a short-date format.
                        if (i == 8)////Changed on 7.2.0.12-2.7.0.13 as on port
                        {
                            sStyle = "0\\.00";
                            sb.Append("<td style='mso-number-format:" + sStyle + "'>" + dr[i].ToString() + "</td>");
                        }
                        else if (i == 1 || i == 2)
                        {
                            sStyle = "Short Date";  //Added on 7.3.0.16 for date formating
                            if (i == 2)
                            {
                                string sFormat = "sShortDate";
                                string sTransDate = ReadKeyValue(sFormat);
                                String sCurDate = Convert.ToDateTime(dr[i]).ToShortDateString();
                                DateTimeFormatInfo dtFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                                String inFormat = dtFormat.ShortDatePattern;

                                String outFormat = sTransDate;
                                DateTime d = DateTime.ParseExact(sCurDate, inFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                                d.ToString(outFormat, CultureInfo.InvariantCulture);
                                // The cell holds the value's short date in the current culture.
                                sb.Append("<td style='mso-number-format:" + sStyle + "'>" + Convert.ToDateTime(dr[i]).ToShortDateString() + "</td>");
                            }
                            else
                            {
                                string sFormat = "sShortDate";
                                string sTransDate = ReadKeyValue(sFormat);
                                string sCurDate = Convert.ToDateTime(dr[i]).ToShortDateString();
                                DateTimeFormatInfo dtFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                                String inFormat = dtFormat.ShortDatePattern;

                                string outFormat = sTransDate;
                                DateTime d = DateTime.ParseExact(sCurDate, inFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                                d.ToString(outFormat, CultureInfo.InvariantCulture);
                                sb.Append("<td style='mso-number-format:" + sStyle + "'>" + Convert.ToDateTime(dr[i]).ToShortDateString() + "</td>");
                            }
                        }
                        else
                        {
                            sb.Append("<td>" + dr[i].ToString() + "</td>");
                        }
                    }

                    sb.Append("</tr>");
                }

                // Header, rows and footer are joined and written in one call, which overwrites any
                // file of the same name.
                string text = builder.ToString() + sb.ToString() + footer;
                File.WriteAllText(sExpFilePath + "/" + sExpRptFileName + ".xls", text.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateXLSFileForCastle()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function
        /// <summary>
        /// Writes the reshaped dsExport as CSV under a fixed header of ten labels. Positions 0, 4
        /// and 8 are written bare and the rest in quotes, with CRLF removed and the values trimmed.
        /// </summary>
        private void CreateCSVFileForCastle()
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("Comp. #,");
                builder.Append("\"Month\",");
                builder.Append("\"Date of trans\",");
                builder.Append("\"Unit#\",");
                builder.Append("Comp. #,");
                builder.Append("\"Fuel Site\",");
                builder.Append("\"Product\",");
                builder.Append("\"Product description\",");
                builder.Append("\"Quantity\",");
                builder.Append("\"Units\",");

                // Drops the header's trailing comma before the line break.
                builder.Remove(builder.ToString().LastIndexOf(','), 1);

                builder.AppendLine();

                // Same reshape as the XLS version: four columns are removed and a copy of
                // compValue is inserted at position 4. The values at positions 0 to 9 then line up
                // with the ten header labels.
                dsExport.Tables[0].Columns.Remove("sno");
                dsExport.Tables[0].Columns.Remove("compName");
                dsExport.Tables[0].Columns.Remove("FuelSiteName");
                dsExport.Tables[0].Columns.Remove("tempSiteId");
                DataColumn dc = new DataColumn("Comp. #");
                dc.Expression = "compValue";
                dsExport.Tables[0].Columns.Add(dc);
                dc.SetOrdinal(4);

                foreach (DataRow dr in dsExport.Tables[0].Rows)
                {
                    int j = 0;

                    // j counts the value's position in the row and picks its quoting and date
                    // handling.
                    foreach (Object o in dr.ItemArray)
                    {
                        switch (j)
                        {
                            case 0:
                                builder.Append(o.ToString().Replace(sCrLf, "").Trim());
                                break;
                            case 4:
                                builder.Append(o.ToString().Replace(sCrLf, "").Trim());
                                break;
                            case 8:
                                builder.Append(o.ToString().Replace(sCrLf, "").Trim());
                                break;
                            default:
                                // Positions 1 and 2 are dates, written as quoted short dates in
                                // the current culture.
                                if (j == 1 || j == 2)
                                {
                                    //Added on 7.3.0.16 for date format

                                    string sFormat = "sShortDate";
                                    string sTransDate = ReadKeyValue(sFormat);
                                    string sCurDate = Convert.ToDateTime(o).ToShortDateString();
                                    DateTimeFormatInfo dtFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                                    String inFormat = dtFormat.ShortDatePattern;

                                    String outFormat = sTransDate;
                                    DateTime d = DateTime.ParseExact(sCurDate, inFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                                    d.ToString(outFormat, CultureInfo.InvariantCulture);
                                    builder.Append("\"" + Convert.ToDateTime(o).ToShortDateString() + "\"");
                                }
                                else
                                {
                                    builder.Append("\"" + o.ToString().Replace(sCrLf, "").Trim() + "\"");
                                }
                                break;
                        }
                        // No comma after position 9, the tenth value, which ends the line.
                        builder.Append(j == 9 ? "" : ",");
                        j++;
                    }

                    builder.AppendLine();

                }
                File.WriteAllText(sExpFilePath + "/" + sExpRptFileName + ".csv", builder.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateCSVFileForCastle()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Writes the first table of dsExport through DataTable2ExcelString to an .xls file under
        /// sExpFilePath.
        /// </summary>
        public void CreateExcelFile()
        {
            try
            {
                DataTable ExportTable = new DataTable();
                ExportTable = dsExport.Tables[0];
                string Export_Table = DataTable2ExcelString(ExportTable);
                string newpath = sExpFilePath + "/" + sExpRptFileName + ".xls";
                File.WriteAllText(newpath, Export_Table);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateExcelFile()", LogLevelFlag.Constant);
                throw ex;
            }
        } //End Function

        /// <summary>
        /// Maps HTML table tags to SpreadsheetML Row, Cell and Data elements, with every cell typed
        /// as String. Tags that carry attributes, such as styled td cells, do not match and stay as
        /// they are.
        /// </summary>
        public static string ConvertHTMLToExcelXML(string strHtml)
        {
            strHtml = strHtml.Replace("<tr>", "<Row ss:AutoFitHeight=\"1\" >\n");
            strHtml = strHtml.Replace("</tr>", "</Row>\n");
            strHtml = strHtml.Replace("<td>", "<Cell><Data ss:Type=\"String\">");
            strHtml = strHtml.Replace("</td>", "</Data></Cell>\n");
            return strHtml;
        } //End Function

        /// <summary>
        /// Builds an HTML table with spreadsheet markup. The table name becomes the sheet name, a
        /// header row lists the column names, and each record gets one row whose cells carry an
        /// mso-number-format style chosen by column name.
        /// </summary>
        public string DataTable2ExcelString(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            sb.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
            sb.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
            sb.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dt.TableName + "</x:Name><x:WorksheetOptions>");
            sb.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
            sb.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
            sb.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
            sb.Append("<![endif]--></head><body><table>");

            string footer = "</table></body></html>";
            StringBuilder content = new StringBuilder();
            content.Append("<tr>");
            for (int column = 0; column < dt.Columns.Count; column++)
            {
                content.Append("<td>" + dt.Columns[column].ColumnName + "</td>");
            }
            string sStyle = string.Empty;
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                content.Append("<tr>");
                for (int column = 0; column < dt.Columns.Count; column++)
                {
                    if (dt.Columns[column].ToString() == "Date")
                    {
                        string sFormat = "sShortDate";
                        string sTransDate = ReadKeyValue(sFormat);
                        String sCurDate = Convert.ToDateTime(dt.Rows[row][column]).ToShortDateString();
                        DateTimeFormatInfo dtFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                        String inFormat = dtFormat.ShortDatePattern;

                        String outFormat = sTransDate;
                        DateTime d = DateTime.ParseExact(sCurDate, inFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                        d.ToString(outFormat, CultureInfo.InvariantCulture);

                        content.Append("<td style='mso-number-format:" + sStyle + "'>" + Convert.ToDateTime(dt.Rows[row][column]).ToShortDateString() + "</td>");
                    }
                    else if (dt.Columns[column].ToString() == "TransTime")
                    {
                        // TransTime cells are shown as a time of day.
                        sStyle = "Medium Time";
                        content.Append("<td style='mso-number-format:" + sStyle + "'>" + dt.Rows[row][column] + "</td>");
                    }
                    else if (dt.Columns[column].ToString() == "Quantity" || dt.Columns[column].ToString() == "Price")
                    {
                        // Quantity and Price are shown with three decimals.
                        sStyle = "0\\.000";
                        content.Append("<td style='mso-number-format:" + sStyle + "'>" + dt.Rows[row][column] + "</td>");
                    }
                    else if (dt.Columns[column].ToString() == "AcctName" || dt.Columns[column].ToString() == "DrvrName"
                        || dt.Columns[column].ToString() == "VehcName" || dt.Columns[column].ToString() == "Single/Driver"
                        || dt.Columns[column].ToString() == "Vehicle"
                        || dt.Columns[column].ToString() == "TransNum"
                        || dt.Columns[column].ToString() == "SeqNum"
                        || dt.Columns[column].ToString() == "SiteId"
                        || dt.Columns[column].ToString() == "Pump"
                        || dt.Columns[column].ToString() == "ProdId"
                        || dt.Columns[column].ToString() == "RcptPrn"
                        || dt.Columns[column].ToString() == "Account"
                        || dt.Columns[column].ToString() == "MiscKeyBoard"
                        || dt.Columns[column].ToString() == "Manual")
                    {
                        // The text format "@" (escaped in the string) keeps ids and names as text,
                        // so values such as account numbers keep their leading zeros.
                        sStyle = "\\@";
                        content.Append("<td style='mso-number-format:" + sStyle + "'>" + dt.Rows[row][column] + "</td>");
                    }
                    else
                    {
                        // All remaining columns are shown as whole numbers.
                        sStyle = "0";
                        content.Append("<td style='mso-number-format:" + sStyle + "'>" + dt.Rows[row][column] + "</td>");
                    }
                }

                content.Append("</tr>");
            }
            string Export_Table = sb.ToString() + content.ToString() + footer;
            return Export_Table;
        } //End Function

        /// <summary>
        /// Reads a value from HKEY_CURRENT_USER\Control Panel\International, the user's regional
        /// settings. It returns empty when that key is missing.
        /// </summary>
        public string ReadKeyValue(string sKeyName)
        {
            Microsoft.Win32.RegistryKey ck = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey ck1 = ck.OpenSubKey(@"Control Panel\International");
            if (ck1 != null)
            {
                return ck1.GetValue(sKeyName).ToString();
            }
            return string.Empty;
        } //End Function

        /// <summary>
        /// Creates the export folder from sExpFilePath when it does not exist. DirectoryInfo.Create
        /// also creates any missing parent folders.
        /// </summary>
        public void CreateDirectory(string sDir)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(sExpFilePath + "/");

                if (!di.Exists)
                {
                    di.Create();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateDirectory()", LogLevelFlag.Constant);
                throw;

            }
        } //End Function

        #endregion PrintReports

        #region Service Operations

        /// <summary>
        /// After a scheduled job, runs the report events linked to its poll. It loads them by
        /// PollID from the FSC or ATG procedure and drops the first row. For each remaining row it
        /// prints that row's reports and writes a last-result row tagged FSC or ATG.
        /// </summary>
        public void PrintScheduleReportsIfLinkedToAnother(bool bFSCorATG)
        {
            try
            {
                if (LinkToAnother.Equals("1"))
                {
                    DataTable dtPrintReport = new DataTable();
                    // PollID must be numeric, or Convert.ToInt32 throws before any report runs.
                    SqlParameter paramPollID = new SqlParameter("@iPollID", Convert.ToInt32(PollID));
                    string procName = bFSCorATG ? "stp_GetLinkedReportEvents" : "stp_GetATGLinkedReportEvents";
                    dtPrintReport = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, procName, paramPollID).Tables[0];
                    string sFscOrATG = bFSCorATG ? "FSC" : "ATG";
                    if (dtPrintReport.Rows.Count > 0)
                    {
                        // Only rows after the first are processed, so a result with one row runs
                        // nothing.
                        dtPrintReport.Rows.RemoveAt(0);
                        foreach (DataRow dr in dtPrintReport.Rows)
                        {
                            // Overwrites PollID, Process, ReportParameters, LinkNext, AfterSuccess
                            // and CalculateMPG on this instance. After the loop they hold the last
                            // linked row's values.
                            InitializeLinkedPrintReportProperty(dr);
                            // Rows with no report parameters are skipped and leave no log entry.
                            if (!ReportParameters.Equals(string.Empty))
                            {
                                try
                                {
                                    // IsProcessSuccessful first holds the scheduled job's own
                                    // result. After a failure, every later AfterSuccess row is
                                    // skipped but still logged as failed. This lasts until a row
                                    // without AfterSuccess runs and succeeds.
                                    if (AfterSuccess && (IsProcessSuccessful))
                                    {
                                        PrintScheduleReports();
                                        IsProcessSuccessful = true;
                                    }
                                    else if (!AfterSuccess)
                                    {
                                        PrintScheduleReports();
                                        IsProcessSuccessful = true;
                                    }
                                    UpdateSchedulerPrintReportLog(sFscOrATG);
                                }
                                catch (Exception)
                                {
                                    IsProcessSuccessful = false;
                                    UpdateSchedulerPrintReportLog(sFscOrATG);
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "PrintScheduleReportsIfLinkedToAnother()", LogLevelFlag.Constant);
                throw;

            }
        }
        #endregion Service Operations

        #region PrintReportsForScheduler
        /// <summary>
        /// Prints one report file through ReportDocument. It points every table at the configured
        /// database, sets the page layout and printer, and binds the parameters chosen by
        /// ReportType and ModuleName. It then exports a PDF to a fixed path and hands that PDF and
        /// the printer name to an external viewer process.
        /// </summary>
        public void PrintReportsForScheduler(string ReportFileName, string StartingNo, string EndingNo, string Month,
            string Year, string ReportType, string Sno, string ModuleName, string StartDate, string EndDate)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            try
            {
                // Passes the ConnectionString app setting through CommonBL.Decrypt. The result is
                // split into its parts below.
                string sServerCon = CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"].ToString());

                string sRptFilePath = ConfigurationManager.AppSettings["RptFilePath"].ToString();

                System.Data.DataTable sQueryDt = new System.Data.DataTable();
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam1 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam1;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam2 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam2;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam3 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam3;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam4 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam4;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam5 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam5;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam6 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam6;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam7 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam7;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam8 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam8;
                CrystalDecisions.Shared.ParameterDiscreteValue crParameterDiscreteValueTextParam9 = new CrystalDecisions.Shared.ParameterDiscreteValue();
                CrystalDecisions.Shared.ParameterField crParameterFieldTextParam9;
                CrystalDecisions.Shared.ParameterFields crParameterFieldsTextParams = new CrystalDecisions.Shared.ParameterFields();
                String sModeName = string.Empty;
                String sFilter1 = string.Empty;
                String sFilter2 = string.Empty;
                string sParam1 = string.Empty;
                string sParam9 = string.Empty;

                // Must run before the switch below, which reads the sParm names it sets.
                AssignProceduresParm(ModuleName);

                // The decrypted string must list server, database, user id and password as its
                // first four ';' segments, in that order. Each value is the text after the
                // segment's first '='.
                String[] connStringArr = sServerCon.Split(';');
                string sDataSource = connStringArr[0];
                sDataSource = sDataSource.Substring(sDataSource.IndexOf('=') + 1);
                string sDatabase = connStringArr[1];
                sDatabase = sDatabase.Substring(sDatabase.IndexOf('=') + 1);
                string sUserID = connStringArr[2];
                sUserID = sUserID.Substring(sUserID.IndexOf('=') + 1);
                string sPassword = connStringArr[3];
                sPassword = sPassword.Substring(sPassword.IndexOf('=') + 1);

                //For Table data Source.
                CrystalDecisions.Shared.ConnectionInfo crConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();
                CrystalDecisions.Shared.TableLogOnInfos crTableLogOnInfos = new CrystalDecisions.Shared.TableLogOnInfos();
                CrystalDecisions.Shared.TableLogOnInfo crTableLogOnInfo = new CrystalDecisions.Shared.TableLogOnInfo();

                crConnectionInfo.ServerName = sDataSource;
                crConnectionInfo.DatabaseName = sDatabase;
                crConnectionInfo.UserID = sUserID;
                crConnectionInfo.Password = sPassword;


                rptDoc.Load(Path.Combine(sRptFilePath, ReportFileName));

                // Setting Connection Info For Table Data
                foreach (CrystalDecisions.CrystalReports.Engine.Table crTable in rptDoc.Database.Tables)
                {
                    // Each table gets the logon info and a location rewritten to the configured
                    // database, keeping only the table name after the last '.'.
                    // "OtherDb.dbo.Orders" becomes "<DatabaseName>.dbo.Orders".
                    crTableLogOnInfo = new CrystalDecisions.Shared.TableLogOnInfo();
                    crTableLogOnInfo.TableName = crTable.Name;
                    crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                    crTableLogOnInfos.Add(crTableLogOnInfo);

                    crTable.ApplyLogOnInfo(crTableLogOnInfo);
                    crTable.Location = crConnectionInfo.DatabaseName + ".dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                }


                sParam1 = ReportType;

                // The PrinterName app setting names the target printer. It is used here and again
                // for the viewer call below.
                rptDoc.PrintOptions.PrinterName = System.Configuration.ConfigurationManager.AppSettings["PrinterName"].ToString();
                //Page Setup Option for Landscape and Portait
                CrystalDecisions.Shared.PageMargins pageMargins = rptDoc.PrintOptions.PageMargins;
                // Only the left and right margins are changed, and then A4 paper in landscape is
                // applied.
                pageMargins.leftMargin = 0;
                pageMargins.rightMargin = 350;

                rptDoc.PrintOptions.ApplyPageMargins(pageMargins);
                rptDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
                rptDoc.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Landscape;
                CrystalDecisions.Shared.DiskFileDestinationOptions DO = new CrystalDecisions.Shared.DiskFileDestinationOptions();
                CrystalDecisions.Shared.PdfRtfWordFormatOptions PDFF = new CrystalDecisions.Shared.PdfRtfWordFormatOptions();
                DO.DiskFileName = "C:\\Log\\Sample.pdf";

                // ReportType picks the bindings. 0 prints at once, 1 binds start and end numbers,
                // and 2 adds month and year. 3 adds dates, plus @rptId for Sites and Products. 4
                // adds year, 5, 6 and 10 bind dates only, 7 binds year only, and 8 uses fixed site
                // parameter names. Other values bind nothing.
                switch (sParam1)
                {
                    case "0":
                        rptDoc.PrintToPrinter(1, true, 1, -1);
                        break;
                    case "1":
                        rptDoc.SetParameterValue(sParm1, StartingNo);
                        rptDoc.SetParameterValue(sParm2, EndingNo);
                        break;
                    case "2":
                        rptDoc.SetParameterValue(sParm1, StartingNo);
                        rptDoc.SetParameterValue(sParm2, EndingNo);
                        rptDoc.SetParameterValue(sParm5, Month);
                        rptDoc.SetParameterValue(sParm6, Year);
                        break;
                    case "3":
                        if (ModuleName == "Sites" || ModuleName == "Products")
                        {
                            rptDoc.SetParameterValue("@rptId", Sno);
                        }
                        rptDoc.SetParameterValue(sParm1, StartingNo);
                        rptDoc.SetParameterValue(sParm2, EndingNo);

                        // Switches the current thread's culture to M/dd/yyyy before
                        // Convert.ToDateTime parses StartDate and EndDate. The change stays on the
                        // thread after this method returns.
                        System.Globalization.CultureInfo cultureinfo = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                        cultureinfo.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                        cultureinfo.DateTimeFormat.DateSeparator = "/";
                        System.Threading.Thread.CurrentThread.CurrentCulture = cultureinfo;

                        rptDoc.SetParameterValue(sParm3, Convert.ToDateTime(StartDate));
                        rptDoc.SetParameterValue(sParm4, Convert.ToDateTime(EndDate));
                        break;
                    case "4":
                        rptDoc.SetParameterValue(sParm1, StartingNo);
                        rptDoc.SetParameterValue(sParm2, EndingNo);
                        rptDoc.SetParameterValue(sParm6, Year);
                        break;
                    case "5":
                        rptDoc.SetParameterValue(sParm3, StartDate);
                        rptDoc.SetParameterValue(sParm4, EndDate);
                        break;
                    case "6":
                        rptDoc.SetParameterValue(sParm3, StartDate);
                        rptDoc.SetParameterValue(sParm4, EndDate);
                        break;
                    case "7":
                        rptDoc.SetParameterValue(sParm6, Year);
                        break;
                    case "8":
                        rptDoc.SetParameterValue("@startDate", StartDate);
                        rptDoc.SetParameterValue("@endDate", EndDate);
                        rptDoc.SetParameterValue("@startSiteId", StartingNo);
                        rptDoc.SetParameterValue("@endSiteId", EndingNo);
                        rptDoc.SetParameterValue("@grossnet", Month);
                        break;
                    case "10":
                        rptDoc.SetParameterValue(sParm3, StartDate);
                        rptDoc.SetParameterValue(sParm4, EndDate);
                        break;

                }

                // Exports the report to PDF at the fixed disk path set in DO.
                CrystalDecisions.Shared.ExportOptions CrExportOptions;
                CrExportOptions = rptDoc.ExportOptions;
                CrExportOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.PortableDocFormat;
                CrExportOptions.DestinationOptions = DO;
                CrExportOptions.FormatOptions = PDFF;
                rptDoc.Export();
                // The viewer process gets the PDF path and the printer name, and RunExecutable
                // returns only once the process closes its output.
                string executablePath = "C:\\Program Files\\Adobe\\Reader 9.0\\Reader\\AcroRd32.exe";
                string printeName = System.Configuration.ConfigurationManager.AppSettings["PrinterName"].ToString();
                RunExecutable(executablePath, "/t \"" + "C:\\Log\\Sample.pdf" + "\" " + printeName);

            }

            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "PrintReportsForScheduler()", LogLevelFlag.Constant);
                throw;

            }

            finally
            {
                // Closes and disposes the report whether or not printing succeeded.
                rptDoc.Close();
                rptDoc.Dispose();
            }
        }

        /// <summary>
        /// Starts a process without a window and reads its standard output line by line until it
        /// ends, pausing 100 ms per line. It then asks the process, if still running, to close its
        /// main window.
        /// </summary>
        private static void RunExecutable(string executable, string arguments)
        {

            ProcessStartInfo processStartInfo = new ProcessStartInfo(executable, arguments);
            processStartInfo.CreateNoWindow = true;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.UseShellExecute = false;

            Process process = new Process();
            process.StartInfo = processStartInfo;
            process.Start();

            StringBuilder output = new StringBuilder();

            // ReadLine blocks until a line or the end of output arrives, so the loop ends only
            // after the process closes its output stream.
            using (StreamReader reader = process.StandardOutput)
            {
                string line = reader.ReadLine();
                while (line != null)
                {
                    output.Append(line);
                    output.Append(Environment.NewLine);
                    line = reader.ReadLine();
                    Thread.Sleep(100);
                }

            }
            if (!process.HasExited)
                process.CloseMainWindow();
            process.Close();
        }

        /// <summary>
        /// Picks the report parameter names for a module. Transactions sets only sParm3 to sParm6,
        /// and only Sites sets sParm9. Names not set keep their values from earlier calls on this
        /// instance.
        /// </summary>
        private void AssignProceduresParm(string sModuleName)
        {
            try
            {
                // A null or empty module, or one not listed, leaves every sParm unchanged.
                if (sModuleName != null && sModuleName != string.Empty)
                {
                    if (sModuleName == "Sites")
                    {
                        sParm1 = "@startSiteId";
                        sParm2 = "@endSiteId";
                        sParm3 = "@startDate";
                        sParm4 = "@endDate";
                        sParm5 = "@Month";
                        sParm6 = "@Year";

                        sParm9 = "@grossnet";
                    }
                    else if (sModuleName == "Accounts")
                    {
                        sParm1 = "@AcctNum1";
                        sParm2 = "@AcctNum2";
                        sParm3 = "@DateTime1";
                        sParm4 = "@DateTime2";
                        sParm5 = "@Month";
                        sParm6 = "@Year";
                    }
                    else if (sModuleName == "Cards")
                    {
                        sParm1 = "@CardNumber1";
                        sParm2 = "@CardNumber2";
                        sParm3 = "@DateTime1";
                        sParm4 = "@DateTime2";
                        sParm5 = "@Month";
                        sParm6 = "@Year";
                    }
                    else if (sModuleName == "Transactions")
                    {
                        sParm3 = "@DateTime1";
                        sParm4 = "@DateTime2";
                        sParm5 = "@Month";
                        sParm6 = "@Year";
                    }
                    else if (sModuleName == "Support Tables")
                    {
                        sParm1 = "@startSiteId";
                        sParm2 = "@endSiteId";
                        sParm3 = "@startDate";
                        sParm4 = "@endDate";
                    }
                    else if (sModuleName == "Products")
                    {
                        sParm1 = "@startSiteId";
                        sParm2 = "@endSiteId";
                        sParm3 = "@startDate";
                        sParm4 = "@endDate";
                        sParm6 = "@Year";
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "AssignProceduresParm()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion PrintReportsForScheduler

        #region CalculateMPG Functionality

        /// <summary>
        /// To calculate MPG for new transactions
        /// </summary>
        /// <returns></returns>
        private int CalculateMPGForNewTransactions()
        {
            // Runs stp_MPGCalculation with null start and end dates and returns its @iReturn
            // output parameter.
            try
            {
                SqlParameter[] arParms = new SqlParameter[5];
                arParms[0] = new SqlParameter("@bCalculateOption", System.Data.SqlDbType.BigInt);
                arParms[1] = new SqlParameter("@bAll", System.Data.SqlDbType.BigInt);
                arParms[2] = new SqlParameter("@dStartDate", DBNull.Value);
                arParms[3] = new SqlParameter("@dEndDate", DBNull.Value);
                arParms[4] = new SqlParameter("@iReturn", System.Data.SqlDbType.Int);
                arParms[4].Direction = ParameterDirection.Output;

                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_MPGCalculation", arParms);
                // Convert.ToInt16 throws if the output is DBNull or does not fit in a short.
                return Convert.ToInt16(arParms[4].Value);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CalculateMPGForNewTransactions()", LogLevelFlag.Constant);
                throw;
            }
        }
        #endregion

        #region Check FSC OutPut value

        /// <summary>
        /// Check the fsc output value
        /// </summary>
        /// <param name="sOutputStringFromFsc"></param>
        public void ThrowException(string sOutputStringFromFsc)
        {
            // Raises on the first failure word found in text read from the port. Callers pass the
            // whole buffer gathered so far after each read, so a failure word anywhere in it
            // aborts the wait.
            try
            {
                // Upper-cased, so the device's replies match in any letter case.
                sOutputStringFromFsc = sOutputStringFromFsc.ToUpper();
                if (sOutputStringFromFsc.Contains(sNoDialtone))
                {
                    throw new Exception("No Dialtone");
                }
                else if (sOutputStringFromFsc.Contains(sNoAnswer))
                {
                    throw new Exception("No Answer");
                }
                else if (sOutputStringFromFsc.Contains(sBusy))
                {
                    throw new Exception("Busy");
                }
                else if (sOutputStringFromFsc.Contains(sNoCarrier))
                {
                    throw new Exception("No Carrier");
                }
                else if (sOutputStringFromFsc.Contains(sDoesNotExist))
                {
                    throw new Exception("Port does not exist");
                }
                else if (sOutputStringFromFsc.Contains(sError) && sOutputStringFromFsc.Length < 10)//For BACKUP Error
                {
                    // ERROR counts only when the whole text is shorter than 10 characters. "ERROR"
                    // plus CRLF (7 characters) raises, but a longer reply that mentions ERROR does
                    // not.
                    throw new Exception("Error");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ThrowException()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion

        #region Parse String to Ascii for predial and post dial

        /// <summary>
        /// Converts "(n)" codes into characters and drops everything else. "(13)(10)" becomes CR
        /// LF, and "AB(13)" becomes just CR.
        /// </summary>
        public string ParseStr(string sParseString)
        {
            try
            {
                int s;
                string sTemp = string.Empty;
                for (s = 0; s < sParseString.Length; s++)
                {
                    switch (sParseString.Substring(s, 1))
                    {

                        case "(":
                            {
                                // ParseASCII sets s to the index of ')', and the loop's s++ then
                                // moves past it.
                                sTemp += ParseASCII(sParseString, s, out s);
                                break;
                            }
                    }
                }

                return sTemp;
            }

            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ParseStr()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Reads the number between position l and the next ')' and returns the character with that
        /// code.
        /// </summary>
        private string ParseASCII(string sParseString, int l, out int i)
        {
            try
            {
                int paren = sParseString.IndexOf(')', l); //set paren to closing parenthesis

                string sOutput = string.Empty;
                // IndexOf returns -1 when no ')' follows. Substring then throws, and the catch
                // turns that into the general parse error.
                if (paren != 0)
                {
                    int ascii = Convert.ToInt32(sParseString.Substring(l + 1, (paren - l - 1)));
                    i = paren;
                    // Codes 0 to 255 are accepted. "(300)" throws and reaches the caller as the
                    // parse error.
                    if (ascii >= 0 && ascii <= 255)
                    {
                        sOutput = Convert.ToChar(ascii).ToString();
                    }
                    else
                    {
                        throw new Exception("Number is outside of ASCII range");
                    }
                }
                else
                {
                    throw new Exception("No closing paren");
                }
                return sOutput;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ParseASCII()", LogLevelFlag.Constant);
                // Every failure reaches the caller as this one message. The specific cause is only
                // in the exception log.
                throw new Exception("Could not parse pre-dial or post-dial string");

            }
        }//End Function

        #endregion

        #region Initialize variable

        /// <summary>
        /// Scheduler Initializing Connection Variable
        /// </summary>
        /// <param name="dr"></param>
        public void InitializeSchedulerConnectionProperty(DataRow drScheduler)
        {
            // Copies a scheduler row into the job properties. Every column read must exist,
            // boolean columns must hold True/False text and numeric columns valid numbers, or the
            // conversion throws.
            try
            {
                SupportsReconcilation = Convert.ToBoolean(drScheduler["SupportsRec"].ToString());
                AfterSuccess = Convert.ToBoolean(drScheduler["AfterSuccess"].ToString());

                DisableCardUpdate = Convert.ToBoolean(drScheduler["DisableCardUpdate"].ToString());
                ImportPollData = Convert.ToBoolean(drScheduler["ImportPollData"].ToString());
                LinkNext = drScheduler["LinkNext"].ToString();
                Password1 = drScheduler["LoginName"].ToString();
                Password2 = drScheduler["Password1"].ToString();
                Password3 = drScheduler["Password2"].ToString();
                PollID = drScheduler["PollID"].ToString();
                SiteID = drScheduler["SiteID"].ToString();
                UserName = drScheduler["UserName"].ToString();
                PollTankGauge = Convert.ToBoolean(drScheduler["PollTankGauge"].ToString());
                Process = drScheduler["Process"].ToString();
                ReportParameters = drScheduler["ReportParameters"].ToString();
                Retries = Convert.ToInt16(drScheduler["Retries"].ToString());
                LinkToAnother = drScheduler["LinkToAnother"].ToString();
                UpdateCardAfterPoll = Convert.ToBoolean(drScheduler["UpdateCardAfterPoll"]);
                ClearTransAfterPoll = Convert.ToBoolean(drScheduler["ClearTransAfterPoll"]);
                CalculateMPG = Convert.ToBoolean(drScheduler["CalculateMPG"].ToString());
                //Connections Params
                BaudRate = Convert.ToInt32(drScheduler["Baud"].ToString());
                Parity = drScheduler["Parity"].ToString();
                StopBits = drScheduler["Stopbits"].ToString();
                // The Length column supplies the data bits.
                DataBits = Convert.ToInt32(drScheduler["Length"].ToString());
                PortName = drScheduler["Port"].ToString();
                PhoneNumber = drScheduler["SitePhone"].ToString();
                PreDialString = drScheduler["PreDialStr"].ToString();
                PostDialString = drScheduler["PostDialStr"].ToString();
                ModemInitString = drScheduler["ModemInitString"].ToString();
                ConnectionType = drScheduler["DefaultConn"].ToString();
                //To Read Tank Gauge Port Configurations
                GaugeType = Convert.ToInt16(drScheduler["GaugeType"].ToString());
                GaugePassword = drScheduler["Password"].ToString();

                // TCPIP jobs read "host/port" from IPAddress, and the value must contain '/' or
                // index [1] throws. Other types get a new SerialPort with default settings,
                // because the stored BaudRate, Parity and so on are not applied to it here.
                if (ConnectionType.Equals("TCPIP"))
                {
                    IPAddress = (drScheduler["IPAddress"].ToString().Split('/')[0]);
                    IPPortNumber = (drScheduler["IPAddress"].ToString().Split('/')[1]);
                }
                else
                {
                    CommPort = new SerialPort();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InitializeSchedulerConnectionProperty()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Initializing Connection variable
        /// </summary>
        /// <param name="dr"></param>
        public void InitializtorleLixionProperty(DataRow drConnection)
        {
            // Loads only the connection and login columns. Unlike the scheduler loader it always
            // splits IPAddress, so that column must contain '/' even for serial jobs, and it does
            // not create CommPort.
            try
            {
                IPAddress = (drConnection["IPAddress"].ToString().Split('/')[0]);
                IPPortNumber = (drConnection["IPAddress"].ToString().Split('/')[1]);

                Password1 = drConnection["LoginName"].ToString();
                Password2 = drConnection["Password1"].ToString();
                Password3 = drConnection["Password2"].ToString();
                SiteID = drConnection["SiteID"].ToString();
                UserName = drConnection["UserName"].ToString();
                UpdateCardAfterPoll = Convert.ToBoolean(drConnection["UpdateCardAfterPoll"]);
                ClearTransAfterPoll = Convert.ToBoolean(drConnection["ClearTransAfterPoll"]);
                //BoxServer Connections params
                BaudRate = Convert.ToInt32(drConnection["Baud"].ToString());
                Parity = drConnection["Parity"].ToString();
                StopBits = drConnection["Stopbits"].ToString();
                DataBits = Convert.ToInt32(drConnection["Length"].ToString());
                PortName = drConnection["Port"].ToString();
                PhoneNumber = drConnection["SitePhone"].ToString();
                PreDialString = drConnection["PreDialStr"].ToString();
                PostDialString = drConnection["PostDialStr"].ToString();
                ModemInitString = drConnection["ModemInitString"].ToString();
                ConnectionType = drConnection["DefaultConn"].ToString();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InitializtorleLixionProperty()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        //ATG
        public void InitializeATGSchedulerConnectionProperty(DataRow drScheduler)
        {
            // ATG form of the scheduler loader. It reads fewer process flags, and it uses the
            // PreDialString, PostDialString and ATGModemInit columns instead of the FSC column
            // names.
            try
            {
                SupportsReconcilation = Convert.ToBoolean(drScheduler["SupportsRec"].ToString());
                LinkNext = drScheduler["LinkNext"].ToString();
                PollID = drScheduler["PollID"].ToString();
                SiteID = drScheduler["SiteID"].ToString();
                UserName = drScheduler["UserName"].ToString();
                Process = drScheduler["Process"].ToString();
                ReportParameters = drScheduler["ReportParameters"].ToString();
                Retries = Convert.ToInt16(drScheduler["Retries"].ToString());
                LinkToAnother = drScheduler["LinkToAnother"].ToString();
                CalculateMPG = Convert.ToBoolean(drScheduler["CalculateMPG"].ToString());
                //Connections Params
                BaudRate = Convert.ToInt32(drScheduler["Baud"].ToString());
                Parity = drScheduler["Parity"].ToString();
                StopBits = drScheduler["Stopbits"].ToString();
                DataBits = Convert.ToInt32(drScheduler["Length"].ToString());
                PortName = drScheduler["Port"].ToString();
                PhoneNumber = drScheduler["SitePhone"].ToString();
                PreDialString = drScheduler["PreDialString"].ToString();
                PostDialString = drScheduler["PostDialString"].ToString();
                ModemInitString = drScheduler["ATGModemInit"].ToString();
                ConnectionType = drScheduler["DefaultConn"].ToString();
                //To Read Tank Gauge Port Configurations
                GaugeType = Convert.ToInt16(drScheduler["GaugeType"].ToString());
                GaugePassword = drScheduler["Password"].ToString();

                // ATG rows use DefaultConn "4" for the TCP branch. The same "host/port" rule
                // applies.
                if (ConnectionType.Equals("4"))
                {
                    IPAddress = (drScheduler["IPAddress"].ToString().Split('/')[0]);
                    IPPortNumber = (drScheduler["IPAddress"].ToString().Split('/')[1]);
                }
                else
                {
                    CommPort = new SerialPort();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InitializeATGSchedulerConnectionProperty()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Scheduler Initializing Connection Variable
        /// </summary>
        /// <param name="dr"></param>
        public void InitializeATGConnectionProperty(DataRow drScheduler)
        {
            // Connection-only ATG loader, with the same "4" rule and column names as
            // InitializeATGSchedulerConnectionProperty.
            try
            {
                SiteID = drScheduler["SiteID"].ToString();
                BaudRate = Convert.ToInt32(drScheduler["Baud"].ToString());
                Parity = drScheduler["Parity"].ToString();
                StopBits = drScheduler["Stopbits"].ToString();
                DataBits = Convert.ToInt32(drScheduler["Length"].ToString());
                PortName = drScheduler["Port"].ToString();
                PhoneNumber = drScheduler["SitePhone"].ToString();
                PreDialString = drScheduler["PreDialString"].ToString();
                PostDialString = drScheduler["PostDialString"].ToString();
                ModemInitString = drScheduler["ATGModemInit"].ToString();
                ConnectionType = drScheduler["DefaultConn"].ToString();
                //To Read Tank Gauge Port Configurations
                GaugeType = Convert.ToInt16(drScheduler["GaugeType"].ToString());
                GaugePassword = drScheduler["Password"].ToString();

                if (ConnectionType.Equals("4"))
                {
                    IPAddress = (drScheduler["IPAddress"].ToString().Split('/')[0]);
                    IPPortNumber = (drScheduler["IPAddress"].ToString().Split('/')[1]);
                }
                else
                {
                    CommPort = new SerialPort();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InitializeATGConnectionProperty()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        //ATG End

        /// <summary>
        /// Initializing PrintReports variable for report printing
        /// </summary>
        /// <param name="drScheduler"></param>
        public void InitializePrintReportProperty(DataRow drScheduler)
        {
            // Loads only the fields the print-report path reads: the ids, ReportParameters,
            // Retries, CalculateMPG and LinkToAnother.
            try
            {
                LinkNext = drScheduler["LinkNext"].ToString();
                PollID = drScheduler["PollID"].ToString();
                SiteID = drScheduler["SiteID"].ToString();
                UserName = drScheduler["UserName"].ToString();
                Process = drScheduler["Process"].ToString();
                ReportParameters = drScheduler["ReportParameters"].ToString();
                Retries = Convert.ToInt16(drScheduler["Retries"].ToString());
                CalculateMPG = Convert.ToBoolean(drScheduler["CalculateMPG"].ToString());
                LinkToAnother = drScheduler["LinkToAnother"].ToString();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InitializePrintReportProperty()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Linked PrintReports variable 
        /// </summary>
        /// <param name="drScheduler"></param>
        private void InitializeLinkedPrintReportProperty(DataRow drScheduler)
        {
            try
            {
                PollID = drScheduler["PollID"].ToString();
                // Every linked row is treated as a print job, so its log rows name PrintReport as
                // the process.
                Process = PrintReports;
                ReportParameters = drScheduler["ReportParameters"].ToString();
                LinkNext = drScheduler["LinkNext"].ToString();
                AfterSuccess = Convert.ToBoolean(drScheduler["AfterSuccess"].ToString());
                CalculateMPG = Convert.ToBoolean(drScheduler["CalculateMPG"].ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InitializeLinkedPrintReportProperty()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Flush Value in class after each poll set
        /// </summary>
        public void FlushPropertyValues()
        {
            try
            {
                // A new StringWriter, so the next DoTransactions starts a fresh XML document
                // instead of writing after the previous one.
                ImportPollDataOnFailed = new StringWriter();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FlushPropertyValues()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        #endregion Initialize variable

        #region SetPrompt

        /// <summary>
        /// Drops any unread input and unsent output, so the next reply read comes after the command
        /// SetPrompt is about to send.
        /// </summary>
        private void Flush()
        {
            try
            {
                CommPort.DiscardInBuffer();
                CommPort.DiscardOutBuffer();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "Flush()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Logs on by answering whatever prompt the device shows. Each pass reads a reply tail
        /// through GetResponseNoSend and answers with a password, HELLO or CRLF. It stops on a
        /// logged-in prompt (P&gt;, R&gt; or L&gt;). Bad-password and BEL replies throw, and so
        /// does the 22nd read.
        /// </summary>
        public void SetPrompt()
        {


            try
            {
                String sResult = string.Empty;
                bool bPassword1 = false;
                bool bPassword2 = false;
                int iPromptTries = 0;
                long sCurrentBytes = 0;

                // Starting byte count. The default case compares against it to tell whether the
                // device is still sending.
                sCurrentBytes = CommPort.BytesToRead;
                bool bIsComplete = false;

                do
                {
                    sResult = GetResponseNoSend();
                    if (iPromptTries > iSetPromptRetries)
                    {
                        throw new Exception("Retires exceeded to set the prompt");
                    }

                    switch (sResult)
                    {
                        // The first r> gets Password1, and later r> prompts get HELLO.
                        case PROMPT_REMOTE:
                            if (bPassword1)
                            {
                                Flush();
                                SendCommand("HELLO" + sCrLf);
                            }
                            else
                            {
                                Flush();
                                SendCommandForPassword(Password1 + sCrLf);
                                bPassword1 = true;
                            }
                            break;
                        // $ gets Password2 once, and a second $ throws.
                        case PROMPT_RESTRICT:
                            if (!bPassword2)
                            {
                                Flush();
                                SendCommandForPassword(Password2 + sCrLf);
                                bPassword2 = true;
                                break;
                            }
                            else
                                throw new Exception("Log on failed on show password");
                        case PROMPT_PRIV:
                            {
                                Flush();
                                SendCommand("HELLO" + sCrLf);
                                break;
                            }
                        case PROMPT_PASSWORD:
                            {
                                Flush();
                                SendCommandForPassword(Password3 + sCrLf);
                                break;
                            }
                        case PROMPT_BAD_PASSWORD:
                        case PROMPT_BAD_PASSWORD_DISCONNECT:
                            bPassword1 = true;
                            throw new Exception("Log on failed on modem password");
                        // GetResponseNoSend returns "(7)" for any reply that contains the BEL
                        // character.
                        case PROMPT_BEL:
                            throw new Exception("Log on failed on main password");
                        // Any logged-in prompt ends the loop.
                        case PROMPT_PRIV_LOGGEDIN:
                        case PROMPT_REMOTE_LOGGEDIN:
                        case PROMPT_LANPORT_PRIV_LOGGEDIN:
                            bIsComplete = true;
                            break;
                        // Menu prompts are answered with CRLF to move past them.
                        case PROMPT_MENU_RETURNKEY:
                            Flush();
                            SendCommand(sCrLf);
                            break;
                        case PROMPT_MENU_CATAGORY:
                            Flush();
                            SendCommand(sCrLf);
                            break;

                        case slPrompt:
                            Flush();
                            SendCommand("HELLO" + sCrLf);
                            break;

                        // For an unknown reply, it waits the T1000 app setting in milliseconds. If
                        // more bytes arrived meanwhile, it only raises the stored count and reads
                        // again; otherwise it sends CRLF to prompt the device.
                        default:
                            Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                            if (CommPort.BytesToRead > sCurrentBytes)
                            {
                                sCurrentBytes = CommPort.BytesToRead;
                                break;
                            }
                            SendCommand(sCrLf);
                            break;

                        // The memory question gets no answer, and the loop simply reads again.
                        case PROMPT_MEMORY_ERROR:
                            break;
                    }
                    iPromptTries = iPromptTries + 1;
                }

                while (!bIsComplete);
            }


            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SetPrompt()", LogLevelFlag.Constant);
                throw;

            }
        }
        #endregion SetPrompt

        #region Get Response From FSC

        /// <summary>
        /// Waits for any prompt, then cuts the reply down to a tail SetPrompt can compare. A BEL
        /// anywhere gives "(7)". Otherwise control characters at both ends are trimmed, the last
        /// line is taken and trimmed, cut to its last ten characters, and upper-cased unless it is
        /// r&gt; or l&gt;. "…\r\nR&gt;" gives "R&gt;".
        /// </summary>
        private string GetResponseNoSend()
        {
            string sResult = string.Empty;
            string stemp = string.Empty;
            // Looks up the site's DefaultConn in the database on every call. WaitForConnection
            // sends extra CRLFs only for MODEM sites.
            string sFscType = GetFscType(SiteID);
            try
            {
                sResult = WaitForConnection(PROMPT_PRIV, PROMPT_RESTRICT, sReturnKeyPrompt, "ENTER MAIN PASSWORD: ", sCategoryPrompt, PROMPT_BAD_PASSWORD_DISCONNECT, sNumber7, sFscType).ToString();
                
                objConsoleMessage.PrintConnectionMessage(sResult);
                if (sResult.Contains(Convert.ToChar(7).ToString()))
                {
                    sResult = PROMPT_BEL;
                }
                else
                {
                    sResult = TrimNonPrintable(sResult);
                }
                stemp = LastLine(sResult);
                stemp = stemp.Trim();
                // Keeps the last ten characters, which is why the menu prompt constants are
                // ten-character tails.
                if (stemp.Length > 10)
                {
                    stemp = stemp.Substring(stemp.Length - 10, 10);
                }
                if (stemp != srPrompt && stemp != slPrompt)
                {
                    stemp = stemp.ToUpper();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "GetResponseNoSend()", LogLevelFlag.Constant);
                throw ex;

            }

            return stemp;
        }//End Function

        #region Check Printable character

        /// <summary>
        /// Cuts characters outside 32 to 126 from both ends and keeps any inside. For
        /// "\r\nR&gt;\r\n" the first printable index is 2 and the end index is 4, so Substring(2,
        /// 2) gives "R&gt;". An empty or all-control input returns empty.
        /// </summary>
        public string TrimNonPrintable(string sText)
        {
            int iFirst;
            int iLast;
            int i;
            string sReturn = string.Empty;

            try
            {
                if (sText != string.Empty)
                {
                    iFirst = -1;
                    i = 0;
                    foreach (char c in sText.ToCharArray())
                    {
                        if (IsPrintable(c))
                        {
                            iFirst = i;
                            break;
                        }
                        i++;
                    }

                    if (iFirst != -1)
                    {
                        // i starts at the length and drops by one for each trailing non-printable
                        // character. When the loop stops it is one past the last printable index,
                        // which is the exclusive end Substring needs.
                        i = sText.Length;
                        iLast = i;
                        char[] arr = sText.ToCharArray();
                        Array.Reverse(arr);
                        foreach (char c in arr)
                        {
                            if (IsPrintable(c))
                            {
                                iLast = i;
                                break;
                            }
                            i--;
                        }

                        sReturn = sText.Substring(iFirst, (iLast - iFirst));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "TrimNonPrintable()", LogLevelFlag.Constant);
                throw ex;

            }
            return sReturn;
        }//End Function

        /// <summary>
        /// Printable means character codes 32 (space) through 126.
        /// </summary>
        private bool IsPrintable(char sChar)
        {
            bool sReturn = false;
            try
            {
                if (Convert.ToInt32(sChar) >= 32 && Convert.ToInt32(sChar) < 127)
                {
                    sReturn = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "IsPrintable()", LogLevelFlag.Constant);
                throw ex;

            }

            return sReturn;
        }//EndFunction

        #endregion

        /// <summary>
        /// Splits on CR and LF, removes empty pieces and returns the last piece. Text made only of
        /// line breaks leaves no pieces, so the index throws and the catch returns empty.
        /// </summary>
        public string LastLine(string sChars)
        {
            string sReturn = string.Empty;
            try
            {
                if (sChars != string.Empty)
                {
                    string[] delimType = { Convert.ToString(sCr), Convert.ToString(sLf) };
                    String[] arrSplit = sChars.Split(delimType, StringSplitOptions.RemoveEmptyEntries);
                    sReturn = arrSplit[arrSplit.Length - 1];
                }
            }
            catch (Exception ex)
            {
                // Logged but not rethrown, so callers get an empty string instead of an exception.
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "LastLine()", LogLevelFlag.Constant);
            }
            return sReturn;
        }//EndFunction

        #endregion Get response from FSC

        #region private Methods -- Added with Thread pool

        /// <summary>
        /// Records the failed job's scheduler log and last result first, then writes the error text
        /// to the site log.
        /// </summary>
        public void HandleScheduleException(string sException)
        {
            try
            {
                UpdateSchedulerPollLog();
                FormatErrrMessage(sException);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "HandleScheduleException()", LogLevelFlag.Constant);
                throw;

            }
        }//End function

        /// <summary>
        /// To check the Failed Connection entry for send Mail
        /// </summary>
        public void UpdateFailedSchedulerToEventLog(string sSiteId, string sProcess, string sPollID, bool sIsProcessSuccessful)
        {
            // On a failed job, writes a warning entry to the Windows event log that names the
            // site, process and poll. Exceptions here are logged and not rethrown, so a logging
            // failure does not stop the caller.
            string eventLogmsg = "SiteId=" + sSiteId + "\n Process=" + sProcess + "\nPollID=" + sPollID + "\nStatus=Fail" + "\n";
            EventLog eventLog = new EventLog();
            string eventlogquery = "select EmailId from  Event_master Where Poll_Id=@PollId";

            try
            {
                if (sIsProcessSuccessful == false)
                {
                    // EventLog.WriteEntry registers the source on first use if it does not exist,
                    // which needs enough rights. Any failure lands in the catch below.
                    eventLog.Source = "PSQL - Scheduler";
                    eventLog.WriteEntry(eventLogmsg, System.Diagnostics.EventLogEntryType.Warning);
                    using (SqlConnection acctConnection = new SqlConnection(Connections._ConnString))
                    {
                        acctConnection.Open();
                        SqlCommand acctCommnd = new SqlCommand(eventlogquery, acctConnection);
                        acctCommnd.Parameters.AddWithValue("@PollId", sPollID ?? string.Empty);
                        SqlDataReader actreader = acctCommnd.ExecuteReader();
                        string sFailedEvent = "";
                        while (actreader.Read())
                        {
                            sFailedEvent += actreader[0].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is written to the exception log, and to the site log as a Level 1 line
                // (message) and a Level 2 line (inner exception), and then dropped.
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateFailedSchedulerToEventLog()", LogLevelFlag.Constant);
                Log objLog = new Log();

                if (ex.Message != null && ex.Message.ToString() != string.Empty)
                {
                    objLog.WriteLog(sSiteId, "Mail Process Fails Level 1 : " + ex.Message);
                }

                if (ex.InnerException != null && ex.InnerException.ToString() != string.Empty)
                {
                    objLog.WriteLog(sSiteId, "Mail Process Fails Level 2 : " + ex.InnerException.ToString());
                }
            }
        }

        /// <summary>
        /// function for mail send
        /// </summary>
        /// <param name="sToMailAddress"></param>
        /// <param name="sFailedEvent"></param>
        /// <param name="sAttachmentName"></param>
        private void SendMail(string sToMailAddress, string sFailedEvent, string sAttachmentName)
        {
            // Sends a high-priority failure mail through System.Web.Mail, using the FROM and HOST
            // app settings. Errors are logged and not rethrown.
            try
            {
                MailMessage msg = new MailMessage();
                msg.From = ConfigurationManager.AppSettings["FROM"].ToString();
                // Commas in the recipient list become semicolons, the separator MailMessage.To
                // uses.
                msg.To = sToMailAddress.Replace(",", ";");
                msg.Subject = "PSQL - Scheduler Fails";
                msg.Body = sFailedEvent;
                msg.Priority = MailPriority.High;

                SmtpMail.SmtpServer = ConfigurationManager.AppSettings["HOST"].ToString();
                SmtpMail.Send(msg);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "{()", LogLevelFlag.Constant);
                Log objLog = new Log();

                if (ex.Message != null && ex.Message.ToString() != string.Empty)
                {
                    objLog.WriteLog(sSiteId, "Mail Process Fails Level 1 : " + ex.Message);
                }

                if (ex.InnerException != null && ex.InnerException.ToString() != string.Empty)
                {
                    objLog.WriteLog(sSiteId, "Mail Process Fails Level 2 : " + ex.InnerException.ToString());
                }
            }
        }//End Sub

        /// <summary>
        /// To Update the Scheduler Process is completed
        /// </summary>
        public void UpdateSchedulerLog()
        {
            // Writes this job's result to stp_UpdateSchedulerPollLog along with the shared poll
            // flags from Connections. It then raises the event-log warning on failure and resets
            // those static flags and success markers, so the next job starts from "0" and false.
            try
            {
                SqlParameter[] arParms = new SqlParameter[6];
                arParms[0] = new SqlParameter("@vSiteId", SiteID);
                arParms[1] = new SqlParameter("@bIsSuccess", IsProcessSuccessful);
                arParms[2] = new SqlParameter("@vProcess", Process);
                arParms[3] = new SqlParameter("@vPollId", PollID);
                arParms[4] = new SqlParameter("@bIsPollCardUpdate", Connections.sIsPollCardUpdate);
                arParms[5] = new SqlParameter("@bIsPollGauge", Connections.sIsPollGauge);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerPollLog", arParms);
                Thread.Sleep(1000);
                UpdateFailedSchedulerToEventLog(SiteID, Process, PollID, IsProcessSuccessful);

                // The reset must come after the flags were passed above. The other way round,
                // every job would log "0".
                Connections.sIsPollCardUpdate = "0";
                Connections.sIsPollGauge = "0";
                Connections.isSuccess = false;
                Connections.isSuccess_UpdateCard = false;
                Connections.isSuccess_BackupCard = false;
                Connections.isSuccess_BackupSystem = false;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateSchedulerLog()", LogLevelFlag.Constant);
                throw;
            }

        }//End Function

        /// <summary>
        /// Reads until the trimmed buffer ends with sResult, checking for failure words after each
        /// read. There is no timer, so a silent device is bounded only by the port's read timeout.
        /// </summary>
        public StringBuilder WaitForReprice(string sResult)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());
                    ThrowException(objReturnString.ToString());
                }
                while (!(objReturnString.ToString().Trim().EndsWith(sResult)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitForReprice()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }

        /// <summary>
        /// function to end requests if one of the request is successful
        /// </summary>
        /// <param name="SiteID"></param>
        /// <param name="IsProcessSuccessful"></param>
        /// <param name="Process"></param>
        /// <param name="PollID"></param>
        public void UpdateSchedulerLogOfMultiRequest(string SiteID, bool IsProcessSuccessful, string Process, string PollID, string sIsPollCardUpdate, string sIsPollGauge)
        {
            // Same procedure as UpdateSchedulerLog, but every value is passed in, so it can log a
            // job other than this instance's. It leaves the Connections flags untouched.
            try
            {
                SqlParameter[] arParms = new SqlParameter[6];
                arParms[0] = new SqlParameter("@vSiteId", SiteID);
                arParms[1] = new SqlParameter("@bIsSuccess", IsProcessSuccessful);
                arParms[2] = new SqlParameter("@vProcess", Process);
                arParms[3] = new SqlParameter("@vPollId", PollID);
                arParms[4] = new SqlParameter("@bIsPollCardUpdate", sIsPollCardUpdate);
                arParms[5] = new SqlParameter("@bIsPollGauge", sIsPollGauge);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerPollLog", arParms);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateSchedulerLogOfMultiRequest()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        /// <summary>
        /// Writes one last-result row for a print step, tagged FSC or ATG by the caller.
        /// </summary>
        private void UpdateSchedulerPrintReportLog(string sType)
        {
            try
            {
                SqlParameter[] arParms = new SqlParameter[5];
                arParms[0] = new SqlParameter("@vSiteId", SiteID);
                arParms[1] = new SqlParameter("@bIsSuccess", IsProcessSuccessful);
                arParms[2] = new SqlParameter("@vProcess", Process);
                arParms[3] = new SqlParameter("@vPollId", PollID);
                arParms[4] = new SqlParameter("@vType", sType);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", arParms);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateSchedulerPrintReportLog()", LogLevelFlag.Constant);
                throw;

            }
        }
        /// <summary>
        /// Logs this ATG job and sets its site's Status in the static ATG table. When every site
        /// row of the poll has a Status, it writes one combined last result, a success only if none
        /// is False, and removes the poll's rows. Statuses True, empty, True leave the poll open;
        /// when the middle one arrives as False, the poll is written as failed.
        /// </summary>
        public void UpdateATGSchedulerPollLog()
        {
            try
            {
                UpdateSchedulerLog();
                bool bIsComplete = true;
                bool bIsSuccess = true;
                // PollID goes in unquoted and SiteID in single quotes, so PollID must be numeric
                // and SiteID must contain no quote.
                DataRow[] dr = dtATGSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");
                if (dr.Length > 0)
                {
                    dr[0]["Status"] = IsProcessSuccessful;
                }


                dr = dtATGSchedulerPollLastResult.Select("PollID=" + PollID);
                foreach (DataRow drow in dr)
                {
                    if (drow["Status"] != DBNull.Value)
                    {
                        // Status is compared as text with "False".
                        if (drow["Status"].ToString() == false.ToString())
                        {
                            bIsSuccess = false;
                        }
                    }
                    else
                    {
                        bIsComplete = false;
                    }
                }

                if (bIsComplete == true)
                {
                    SqlParameter[] arParms = new SqlParameter[5];
                    arParms[0] = new SqlParameter("@vSiteId", SiteID);
                    arParms[1] = new SqlParameter("@bIsSuccess", bIsSuccess);
                    arParms[2] = new SqlParameter("@vProcess", Process);
                    arParms[3] = new SqlParameter("@vPollId", PollID);
                    arParms[4] = new SqlParameter("@vType", "ATG");
                    // When the poll has no rows, nothing is written.
                    if (dr.Length > 0)
                    {
                        DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", arParms);
                    }

                    // Rows are removed only once the poll is complete, so a later job of the same
                    // poll starts tracking again.
                    foreach (DataRow drw in dr)
                    {
                        dtATGSchedulerPollLastResult.Rows.Remove(drw);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateATGSchedulerPollLog()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Same bookkeeping as UpdateATGSchedulerPollLog, for a site and poll passed in and a
        /// status given as text. It does not write the job's own scheduler log, and it writes the
        /// last result even when the poll has no rows.
        /// </summary>
        public void UpdateLastResultATGSchedulerPollLog(string SiteID, string PollID, string Process, string IsProcessSuccessful)
        {
            try
            {
                bool bIsComplete = true;
                bool bIsSuccess = true;
                DataRow[] dr = dtATGSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");
                if (dr.Length > 0)
                {
                    dr[0]["Status"] = IsProcessSuccessful;
                }


                dr = dtATGSchedulerPollLastResult.Select("PollID=" + PollID);
                foreach (DataRow drow in dr)
                {
                    if (drow["Status"] != DBNull.Value)
                    {
                        if (drow["Status"].ToString() == false.ToString())
                        {
                            bIsSuccess = false;
                        }
                    }
                    else
                    {
                        bIsComplete = false;
                    }
                }

                if (bIsComplete == true)
                {
                    SqlParameter[] arParms = new SqlParameter[5];
                    arParms[0] = new SqlParameter("@vSiteId", SiteID);
                    arParms[1] = new SqlParameter("@bIsSuccess", bIsSuccess);
                    arParms[2] = new SqlParameter("@vProcess", Process);
                    arParms[3] = new SqlParameter("@vPollId", PollID);
                    arParms[4] = new SqlParameter("@vType", "ATG");
                    DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", arParms);

                    foreach (DataRow drw in dr)
                    {
                        dtATGSchedulerPollLastResult.Rows.Remove(drw);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateLastResultATGSchedulerPollLog()", LogLevelFlag.Constant);
                throw;

            }
        }
        /// <summary>
        /// To Update the Scheduler Poll Log
        /// </summary>

        public void UpdateSchedulerPollLog()
        {
            // FSC form of the last-result bookkeeping, done under lockerPollLastResult. Unnamed
            // threads find their row by SiteID, and named threads take the site id from the thread
            // name. Polling and UpdateCard jobs also run DeadLockUpdateAll for the site.
            try
            {
                // In the unnamed branch SiteID picks the row, and a complete poll is written even
                // when it has no rows.
                if (System.Threading.Thread.CurrentThread.Name == null)
                {
                    UpdateSchedulerLog();
                    bool bIsComplete = true;
                    bool bIsSuccess = true;
                    lock (lockerPollLastResult)
                    {
                        DataRow[] dr = dtSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");
                        if (dr.Length > 0)
                        {
                            dr[0]["Status"] = IsProcessSuccessful;
                        }

                        dr = dtSchedulerPollLastResult.Select("PollID=" + PollID);
                        foreach (DataRow drow in dr)
                        {
                            if (drow["Status"] != DBNull.Value)
                            {
                                if (drow["Status"].ToString() == false.ToString())
                                {
                                    bIsSuccess = false;
                                }
                            }
                            else
                            {
                                bIsComplete = false;
                            }
                        }

                        // This runs inside the poll-result lock, so other threads also wait while
                        // the card-update procedure runs.
                        if (Process == Polling || Process == UpdateCard)
                        {

                            DeadLockUpdateAll(SiteID);
                        }

                        if (bIsComplete == true)
                        {
                            SqlParameter[] arParms = new SqlParameter[5];
                            arParms[0] = new SqlParameter("@vSiteId", SiteID);
                            arParms[1] = new SqlParameter("@bIsSuccess", bIsSuccess);
                            arParms[2] = new SqlParameter("@vProcess", Process);
                            arParms[3] = new SqlParameter("@vPollId", PollID);
                            arParms[4] = new SqlParameter("@vType", "FSC");
                            DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", arParms);

                            foreach (DataRow drw in dr)
                            {
                                dtSchedulerPollLastResult.Rows.Remove(drw);
                            }
                        }
                    }
                }
                else
                {
                    UpdateSchedulerLog();
                    lock (lockerPollLastResult)
                    {

                    // Thread names must have the form "siteId~…". The part before '~' picks the
                    // row, and a name without '~' makes Substring throw.
                    string sThreadName = System.Threading.Thread.CurrentThread.Name.ToString();
                    int iSeparatorIndex = sThreadName.IndexOf('~');
                    string sThredSiteID = sThreadName.Substring(0, iSeparatorIndex);
                    bool bIsComplete = true;
                    bool bIsSuccess = true;

                    DataRow[] dr = dtSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + sThredSiteID + "'");
                    if (dr.Length > 0)
                    {
                        dr[0]["Status"] = IsProcessSuccessful;
                    }

                    dr = dtSchedulerPollLastResult.Select("PollID=" + PollID);
                    foreach (DataRow drow in dr)
                    {
                        if (drow["Status"] != DBNull.Value)
                        {
                            if (drow["Status"].ToString() == false.ToString())
                            {
                                bIsSuccess = false;
                            }
                        }
                        else
                        {
                            bIsComplete = false;
                        }
                    }

                    if (Process == Polling || Process == UpdateCard)
                    {

                        DeadLockUpdateAll(SiteID);
                    }

                    if (bIsComplete == true)
                    {
                        SqlParameter[] arParms = new SqlParameter[5];
                        arParms[0] = new SqlParameter("@vSiteId", SiteID);
                        arParms[1] = new SqlParameter("@bIsSuccess", bIsSuccess);
                        arParms[2] = new SqlParameter("@vProcess", Process);
                        arParms[3] = new SqlParameter("@vPollId", PollID);
                        arParms[4] = new SqlParameter("@vType", "FSC");
                        // The named branch writes a last result only when the poll has rows.
                        if (dr.Length > 0)
                        {
                            DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", arParms);
                        }
                        foreach (DataRow drw in dr)
                        {
                            dtSchedulerPollLastResult.Rows.Remove(drw);
                        }
                    }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateSchedulerPollLog()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Bookkeeping for a result passed in as arguments; Reprice jobs are not tracked. When the
        /// poll completes, it also removes that poll's entries from Connections.ObjlstScheMultiReq.
        /// </summary>
        public void UpdateFSCSchedulerPollLog(string SiteID, string PollID, string Process, string IsProcessSuccessful)
        {
            try
            {
                if (Process != Reprice)
                {
                    bool bIsComplete = true;
                    bool bIsSuccess = true;
                    DataRow[] dr = dtSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");
                    if (dr.Length > 0)
                    {
                        dr[0]["Status"] = IsProcessSuccessful;
                    }

                    dr = dtSchedulerPollLastResult.Select("PollID=" + PollID);
                    foreach (DataRow drow in dr)
                    {
                        if (drow["Status"] != DBNull.Value)
                        {
                            if (drow["Status"].ToString() == false.ToString())
                            {
                                bIsSuccess = false;
                            }
                        }
                        else
                        {
                            bIsComplete = false;
                        }
                    }

                    if (Process == Polling || Process == UpdateCard)
                    {

                        DeadLockUpdateAll(SiteID);
                    }

                    if (bIsComplete == true)
                    {
                        SqlParameter[] arParms = new SqlParameter[5];
                        arParms[0] = new SqlParameter("@vSiteId", SiteID);
                        arParms[1] = new SqlParameter("@bIsSuccess", bIsSuccess);
                        arParms[2] = new SqlParameter("@vProcess", Process);
                        arParms[3] = new SqlParameter("@vPollId", PollID);
                        arParms[4] = new SqlParameter("@vType", "FSC");
                        DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", arParms);

                        // Removes every pending multi-request entry for this poll.
                        Connections.ObjlstScheMultiReq.RemoveAll(x => x.Poll == PollID);
                        foreach (DataRow drw in dr)
                        {
                            dtSchedulerPollLastResult.Rows.Remove(drw);
                        }
                    }

                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Runs Sp_DeadlockCardUpdate for one site, with only one run at a time across all
        /// instances; a null or empty site does nothing. Errors go to the "ErrLog" site log and are
        /// not rethrown, so callers carry on.
        /// </summary>
        public void DeadLockUpdateAll(string SiteID)
        {
            if (SiteID != null && SiteID != "")
            {
                Monitor.Enter(lockerDeadLockUpdate);
                SqlConnection cn = new SqlConnection(Connections._ConnString);
                try
                {
                    SqlCommand sqlcmd = new SqlCommand();
                    cn.Open();

                    sqlcmd.Connection = cn;
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "Sp_DeadlockCardUpdate";

                    DataSet ds = new DataSet();

                    SqlParameter param = new SqlParameter("@SiteID", SiteID);
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.String;
                    sqlcmd.Parameters.Add(param);
                    new SqlDataAdapter(sqlcmd)
                    {
                        // CommandTimeout is in seconds.
                        SelectCommand = { CommandTimeout = 150000000 }// COMMAND TIME OUT
                    }.Fill(ds);

                }
                catch (Exception ex)
                {
                    Log objErrLog = new Log();
                    objErrLog.WriteLog("ErrLog", ex.Message + "============" + ex.StackTrace);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                    Monitor.Exit(lockerDeadLockUpdate);
                }
            }
        }
        #endregion

        #region Communication FSC

        /// <summary>
        /// Reads up to 2048 bytes of whatever has arrived and decodes them as ASCII, so bytes above
        /// 127 become '?'. SerialPort.Read waits until at least one byte is available or
        /// ReadTimeout passes.
        /// </summary>
        public string ReadExisting()
        {
            try
            {
                byte[] bytes = new byte[2048];
                int i = CommPort.Read(bytes, 0, bytes.Length);
                return (Encoding.ASCII.GetString(bytes, 0, i));
            }
            catch (System.TimeoutException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ReadExisting()", LogLevelFlag.Constant);
                // A timeout becomes this general message, and any other error becomes the
                // disconnection message.
                throw new Exception("Took too long to respond, so timed out");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ReadExisting()", LogLevelFlag.Constant);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
        }

        /// <summary>
        /// Same read on a port passed in. Here a timeout gets the disconnection message, and other
        /// errors are rethrown unchanged.
        /// </summary>
        public string ReadExisting(SerialPort objPort, string sUserName, string sSiteID, string sType)
        {
            try
            {
                byte[] bytes = new byte[2048];
                int i = objPort.Read(bytes, 0, bytes.Length);
                return (Encoding.ASCII.GetString(bytes, 0, i));
            }
            catch (System.TimeoutException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ReadExisting()", LogLevelFlag.Constant);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ReadExisting()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion

        /// <summary>
        /// Function to generate XML for polling transactions from show trans cf command
        /// </summary>
        /// <param name="XmlTransactions"></param>
        /// <param name="sOutput"></param>

        #region Polling

        public void CreateXMLForPolling(XmlTextWriter XmlTransactions, String sOutput)
        {
            // Adds one chunk of SHOW TRANS CF output to the XML. The chunk holding the echoed
            // command becomes TransHeader and opens TransBody. A record chunk becomes a Trans
            // element. A chunk containing "//" plus CRLF closes TransBody, the TransData root and
            // the document.
            try
            {
                String sTemp = sOutput;
                // sTemp drops the command text and line breaks for the element text, while the
                // tests below still use the raw sOutput.
                sTemp = sTemp.Replace(sCmdShowTransCf, string.Empty).Replace(sCrLf, string.Empty).Replace("\r", string.Empty);

                if (sOutput.ToUpper().Contains(sCmdShowTransCf))
                {
                    //Ading StartHeader start element
                    sLastTrans = string.Empty;

                    // The header also clears sLastTrans, so record data from a previous poll is
                    // not reused.
                    XmlTransactions.WriteStartElement("TransHeader");
                    XmlTransactions.WriteString(sTemp);
                    XmlTransactions.WriteEndElement();

                    //Ading StartBody start element

                    XmlTransactions.WriteStartElement("TransBody");
                }
                else if (!sOutput.ToUpper().Contains(sCmdSlashSlash + sCrLf))
                {
                    //Ading Trans start element              
                    XmlTransactions.WriteStartElement("Trans");

                    XmlTransactions.WriteString(sTemp);

                    XmlTransactions.WriteEndElement();
                    // Each record updates LastTransDate and LastTransSequenceNumber, so after the
                    // poll they describe the last record.
                    sLastTrans = sOutput;
                    FindDateandSequenceNumber();
                }
                else
                {
                    //Ading Trans End element
                    //Ading StartBody End element
                    //Ading Document End element
                    XmlTransactions.WriteEndElement();
                    // Together with the call above, closes TransBody and the TransData element
                    // that DoTransactions opened.
                    XmlTransactions.WriteEndElement();
                    XmlTransactions.WriteEndDocument();

                    // sLastTrans still holds the previous record here, so the values are worked
                    // out again from the last Trans.
                    FindDateandSequenceNumber();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateXMLForPolling()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Same three-way handling as the other overload, writing to objXmlWriter.
        /// </summary>
        public void CreateXMLForPolling(XmlTextWriter objXmlWriter, StringWriter objStringWriter, String sOutput)
        {
            try
            {
                String sTemp = sOutput;
                sTemp = sTemp.Replace(sCmdShowTransCf, string.Empty).Replace(sCrLf, string.Empty).Replace("\r", string.Empty);

                if (sOutput.ToUpper().Contains(sCmdShowTransCf))
                {
                    //Adding StartHeader start element
                    sLastTrans = string.Empty;

                    objXmlWriter.WriteStartElement("TransHeader");
                    objXmlWriter.WriteString(sTemp);
                    objXmlWriter.WriteEndElement();

                    //Ading StartBody start element

                    objXmlWriter.WriteStartElement("TransBody");
                }
                else if (!sOutput.ToUpper().Contains("//\r\n"))
                {
                    //Ading Trans start element              
                    objXmlWriter.WriteStartElement("Trans");

                    objXmlWriter.WriteString(sTemp);

                    objXmlWriter.WriteEndElement();
                    sLastTrans = sOutput;
                    FindDateandSequenceNumber();
                }
                else
                {
                    //Ading Trans End element
                    //Ading StartBody End element
                    //Ading Document End element
                    objXmlWriter.WriteEndElement();
                    objXmlWriter.WriteEndElement();
                    objXmlWriter.WriteEndDocument();

                    FindDateandSequenceNumber();
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CreateXMLForPolling()", LogLevelFlag.Constant);
                throw;
            }
        }

        /// <summary>
        /// Parses the last record. Split on '/', the field at DateIndex is MMDDYYYY: characters 0-1
        /// are the month, 2-3 the day and 4-7 the year. It becomes "MMM dd, yyyy" text, and field 0
        /// becomes the sequence number. An empty sLastTrans leaves both values as they were.
        /// </summary>
        private void FindDateandSequenceNumber()
        {
            try
            {
                if (!string.IsNullOrEmpty(sLastTrans))
                {
                    string[] sTrans = sLastTrans.Split('/');
                    string sDate = sTrans[DateIndex];
                    int iYear = Convert.ToInt32(sDate.Substring(4, 4));
                    int iMonth = Convert.ToInt32(sDate.Substring(0, 2));
                    int iDayOfMonth = Convert.ToInt32(sDate.Substring(2, 2));

                    // new DateTime throws for an impossible date such as month 13.
                    DateTime dtTransDate = new DateTime(iYear, iMonth, iDayOfMonth);
                    LastTransDate = string.Format("{0:MMM dd, yyyy}", dtTransDate);
                    LastTransSequenceNumber = sTrans[0];
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FindDateandSequenceNumber()", LogLevelFlag.Constant);
                throw;
            }
        }

        /// <summary>
        /// True when the text ends with L&gt;, R&gt; or P&gt;, the logged-in prompts.
        /// </summary>
        public bool EndsWithPrompt(StringBuilder objResult)
        {
            try
            {
                if (objResult.ToString().EndsWith(PROMPT_LANPORT_PRIV_LOGGEDIN) || objResult.ToString().EndsWith(PROMPT_REMOTE_LOGGEDIN) || objResult.ToString().EndsWith(PROMPT_PRIV_LOGGEDIN))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "EndsWithPrompt()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Sends the polled XML in ImportPollDataOnFailed, with SiteID and the current time, to
        /// stp_InsertPollTransData. Only one instance runs it at a time, under the static locker.
        /// </summary>
        public void InsertPollTransData()
        {
            Monitor.Enter(locker);
            Connections objConn = new Connections();
            string _ConnString = Connections._ConnString;
            SqlConnection cn = new SqlConnection(_ConnString);
            try
            {
                // Waits one second inside the lock before connecting, so each insert holds the
                // lock at least that long.
                Thread.Sleep(1000);
                using (SqlConnection con = new SqlConnection(Connections._ConnString))
                {
                    SqlCommand sqlcmd = new SqlCommand();
                    con.Open();

                    sqlcmd.Connection = con;
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "stp_InsertPollTransData";

                    DataSet ds = new DataSet();

                    SqlParameter param = new SqlParameter("@TransXML", ImportPollDataOnFailed.ToString());
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.String;
                    sqlcmd.Parameters.Add(param);

                    param = new SqlParameter("@SiteID", SiteID);
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.String;
                    sqlcmd.Parameters.Add(param);

                    param = new SqlParameter("@DateTime", DateTime.Now);
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.DateTime;
                    sqlcmd.Parameters.Add(param);

                    new SqlDataAdapter(sqlcmd)
                    {
                        // CommandTimeout is in seconds. Fill runs the procedure and reads any
                        // result sets into ds.
                        SelectCommand = { CommandTimeout = 150000000 }// COMMAND TIME OUT
                    }.Fill(ds);
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InsertPollTransData()", LogLevelFlag.Constant);
                throw;

            }
            finally
            {
                cn.Close();
                cn.Dispose();
                Monitor.Exit(locker);
            }
        }
        /// <summary>
        /// Same insert for XML text and a site passed in, without the static lock.
        /// </summary>
        public void InsertPollTransData(StringWriter stringWriter, string SiteNo)
        {
            string _ConnString = Connections._ConnString;
            SqlConnection cn = new SqlConnection(_ConnString);
            try
            {
                Thread.Sleep(1000);
                using (SqlConnection con = new SqlConnection(Connections._ConnString))
                {
                    SqlCommand sqlcmd = new SqlCommand();
                    con.Open();

                    sqlcmd.Connection = con;
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "stp_InsertPollTransData";

                    DataSet ds = new DataSet();

                    SqlParameter param = new SqlParameter("@TransXML", stringWriter.ToString());
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.String;
                    sqlcmd.Parameters.Add(param);

                    param = new SqlParameter("@SiteID", SiteNo);
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.String;
                    sqlcmd.Parameters.Add(param);

                    param = new SqlParameter("@DateTime", DateTime.Now);
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.DateTime;
                    sqlcmd.Parameters.Add(param);

                    new SqlDataAdapter(sqlcmd)
                    {
                        SelectCommand = { CommandTimeout = 150000000 }// COMMAND TIME OUT
                    }.Fill(ds);
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "InsertPollTransData()", LogLevelFlag.Constant);
                throw;

            }
            finally
            {
                cn.Close();
                cn.Dispose();

            }
        }

        #endregion

        #region Write log in log files

        ///<summary>
        /// to send the status message for writing into the logfile
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        public void FormatStatusMessage(string sData)
        {
            // Writes a STAT line only for a positive numeric site id. An empty id is skipped, and
            // a non-numeric one throws from Convert.ToInt32.
            try
            {
                sData = sStatus + sData;
                if (!SiteID.Equals(string.Empty) && Convert.ToInt32(SiteID) > 0)
                {
                    objLog.WriteLog(SiteID, sData);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FormatStatusMessage()", LogLevelFlag.Constant);
                throw;
            }
        }

        /// <summary>
        /// to send the send message for writing into the logfile
        /// </summary>
        /// <param name="sSiteId"></param>
        /// <param name="sData"></param>
        /// <returns></returns>
        public void FormatSendMessage(string sSiteId, string sData)
        {
            try
            {
                sData = sSend + sData;
                //To remove / replace special character send by PhoenixSQL, instead of ascii
                sData = sData.Replace("\r", sCrAscii).Replace("\n", sLfAscii).Replace(sCmdCtrlC, sCmdCtrlCAscii).Replace(sSTART_STRING, sCtrlAAscii).Replace(sCmdCtrlZ, sCmdCtrlZAscii);
                // Control characters become their "(n)" forms, so "PASS" plus CRLF is logged as
                // "SEND: PASS(13)(10)". CR and LF are replaced first, so the later replacements
                // never meet them.
                sData = sData.Replace(sCmdCtrlY, sCmdCtrlYAscii).Replace(sNumber0, sNumber0Ascii).Replace(sNumber1, sCtrlAAscii);
                sData = sData.Replace(sNumber2, sNumber2Ascii).Replace(sNumber3, sCmdCtrlCAscii).Replace(sNumber4, sNumber4Ascii);
                sData = sData.Replace(sNumber5, sNumber5Ascii).Replace(sNumber6, sNumber6Ascii).Replace(sNumber7, PROMPT_BEL);
                sData = sData.Replace(sNumber8, sBackSpaceAscii).Replace(sNumber9, sNumber9Ascii);
                objLog.WriteLog(sSiteId, sData);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FormatSendMessage()", LogLevelFlag.Constant);
                throw;
            }
        }

        /// <summary>
        /// to recieve the recv message for writing into the logfile
        /// </summary>
        /// <param name="sSiteId"></param>
        /// <param name="sData"></param>
        /// <returns></returns>
        public void FormatRecvMessage(string sSiteId, string sData)
        {
            // Logs received text as one entry per line. When transaction logging is on, it also
            // writes the polled lines to the transaction file.
            try
            {
                String[] sArray;
                char[] sDelim = { '@' };
                // An '@' after each CRLF marks the line ends for the split below, and any '@'
                // already in the data also splits. "ABC\r\nR>" is logged as "RECV: ABC(13)(10)"
                // and "RECV: R>".
                sData = sData.Replace(sCrLf, "\r\n@");
                //To remove special character send by PhoenixSQL, instead of ascii
                sData = sData.Replace("\r", sCrAscii).Replace("\n", sLfAscii).Replace(sCmdCtrlC, sCmdCtrlCAscii).Replace(sSTART_STRING, sCtrlAAscii);
                sData = sData.Replace("\b", sBackSpaceAscii);
                sArray = sData.Split(sDelim, StringSplitOptions.RemoveEmptyEntries);
                foreach (String sMsg in sArray)
                {
                    objLog.WriteLog(sSiteId, sRecv + sMsg);
                }

                // Runs only for SHOW TRANS CF polls, and only when transaction logging is enabled
                // on the server.
                if (Connections.isPoll_ShTrCf && Server.bisEnabledTrn)
                {
                    foreach (String sMsg in sArray)
                    {
                        string strTranData = sMsg.Replace(sCrAscii, "").Replace(sLfAscii, "").Replace("//", "");
                        // The header line writes the site id to the transaction file. It also
                        // trims the next line to the text from its first letter up to its first
                        // '('.
                        if (sMsg.Length > 11 && sMsg.Contains(sCmdShowTransCf))
                        {
                            objLog.WriteTrnFile(sSiteId, sSiteId);
                            if (sArray.Length > 1)
                            {
                                int index = -1;
                                // For "12 XYZ(13)(10)" the first letter is at 3 and '(' at 6, so
                                // the line becomes "XYZ". The foreach then reaches the edited
                                // element, because array elements may be replaced while they are
                                // iterated.
                                index = FSC_ConfigurationIndex(sArray[1]);
                                sArray[1] = sArray[1].Substring(index, (Convert.ToInt32(sArray[1].IndexOf("(")) - index));
                            }
                            continue;
                        }
                        else if (!sMsg.EndsWith(">") && strTranData != "")
                        {
                            // Other lines, with line-break codes and "//" removed, go to the file
                            // unless nothing is left. A line ending in '>' writes the ***END***
                            // marker.
                            objLog.WriteTrnFile(sSiteId, strTranData);
                        }
                        else if (sMsg.EndsWith(">"))
                        {
                            objLog.WriteTrnFile(sSiteId, "***END***");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FormatRecvMessage()", LogLevelFlag.Constant);
                throw;
            }
        }

        /// <summary>
        /// Returns the index of the first ASCII letter, in either case, or -1 when there is none.
        /// </summary>
        private int FSC_ConfigurationIndex(string sConFsc)
        {
            int i;
            try
            {
                int index = -1;
                for (i = 0; i < sConFsc.Length; i++)
                {
                    if ((sConFsc[i].ToString().ToUpper() == "A") || (sConFsc[i].ToString().ToUpper() == "B") ||
                    (sConFsc[i].ToString().ToUpper() == "C") || (sConFsc[i].ToString().ToUpper() == "D") ||
                    (sConFsc[i].ToString().ToUpper() == "E") || (sConFsc[i].ToString().ToUpper() == "F") ||
                    (sConFsc[i].ToString().ToUpper() == "G") || (sConFsc[i].ToString().ToUpper() == "H") ||
                    (sConFsc[i].ToString().ToUpper() == "I") || (sConFsc[i].ToString().ToUpper() == "J") ||
                    (sConFsc[i].ToString().ToUpper() == "K") || (sConFsc[i].ToString().ToUpper() == "L") ||
                    (sConFsc[i].ToString().ToUpper() == "M") || (sConFsc[i].ToString().ToUpper() == "N") ||
                    (sConFsc[i].ToString().ToUpper() == "O") || (sConFsc[i].ToString().ToUpper() == "P") ||
                    (sConFsc[i].ToString().ToUpper() == "Q") || (sConFsc[i].ToString().ToUpper() == "R") ||
                    (sConFsc[i].ToString().ToUpper() == "S") || (sConFsc[i].ToString().ToUpper() == "T") ||
                    (sConFsc[i].ToString().ToUpper() == "U") || (sConFsc[i].ToString().ToUpper() == "V") ||
                    (sConFsc[i].ToString().ToUpper() == "W") || (sConFsc[i].ToString().ToUpper() == "X") ||
                    (sConFsc[i].ToString().ToUpper() == "Y") || (sConFsc[i].ToString().ToUpper() == "Z"))
                    {
                        index = i;
                        break;
                    }

                }
                return index;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FSC_ConfigurationIndex()", LogLevelFlag.Constant);
                throw;
            }

        }

        ///<summary>
        /// to write the error message for writing into the logfile
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        public void FormatErrrMessage(string sData)
        {
            try
            {
                objLog.WriteLog(SiteID, sErrr + sData);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "FormatErrrMessage()", LogLevelFlag.Constant);
                throw;
            }
        }

        #endregion

        #region Issue Command To FSC

        /// <summary>
        /// to send command  to FSC
        /// </summary>
        /// <param name="sCommand"></param>
        /// <returns></returns>
        /// <exception cref="exception.Exception()">
        /// Throws the generic run time exception whenever timeout or connection occur</exception>
        public void SendCommand(string sCommand)
        {
            // Logs before writing, so the log shows the command even when the write fails.
            try
            {
                FormatSendMessage(SiteID, sCommand);
                CommPort.Write(sCommand);
            }
            catch (System.TimeoutException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendCommand()", LogLevelFlag.Constant);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendCommand()", LogLevelFlag.Constant);
                throw;

            }
        }

        ///<summary>
        /// to send password  to FSC the will be masked
        /// </summary>
        /// <param name="sCommand"></param>
        /// <returns></returns>
        /// <exception cref="exception.Exception()">
        /// Throws the  generic run time exception whenever timeout or connection occur</exception>
        public void SendCommandForPassword(string sCommand)
        {
            // The log shows ***** instead of the text, so passwords stay out of the site log.
            try
            {
                FormatSendMessage(SiteID, "*****");
                CommPort.Write(sCommand);
            }
            catch (System.TimeoutException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendCommandForPassword()", LogLevelFlag.Constant);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendCommandForPassword()", LogLevelFlag.Constant);
                throw;

            }
        }
        #endregion
        #region Waiting Functions

        /// <summary>
        /// Waits for the modem's carrier-detect line, reading and checking replies for failure
        /// words meanwhile, and throws once iCDHoldingTimeout passes. Once carrier is present, it
        /// reads any bytes left and logs the whole reply.
        /// </summary>
        public StringBuilder WaitForCarrierDetect()
        {
            StringBuilder objReturnString = new StringBuilder();
            TimerControl objtimercontrol = new TimerControl(iCDHoldingTimeout);
            try
            {
                objtimercontrol.Enabled = true;
                while (!CommPort.CDHolding)
                {
                    if (CommPort.BytesToRead > 0)
                    {
                        objReturnString.Append(ReadExisting());
                        ThrowException(objReturnString.ToString());
                    }
                    if (objtimercontrol.Expired)
                    {
                        throw new Exception("Carrier is not Detected");
                    }

                }
                if (CommPort.BytesToRead > 0)
                {
                    objReturnString.Append(ReadExisting());
                }
                FormatRecvMessage(SiteID, objReturnString.ToString());

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitForCarrierDetect()", LogLevelFlag.Constant);
                // The timer is turned off before the exception is rethrown.
                objtimercontrol.Enabled = false;
                objtimercontrol = null;
                throw;

            }
            return objReturnString;
        }

        /// <summary>
        /// A single read, checked for failure words. Nothing is logged.
        /// </summary>
        public StringBuilder WaitFor()
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                objReturnString.Append(ReadExisting());
                ThrowException(objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitFor()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }

        /// <summary>
        /// Reads until the untrimmed buffer ends with sResult. Only the port's read timeout bounds
        /// the wait.
        /// </summary>
        public StringBuilder WaitFor(String sResult)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());
                    ThrowException(objReturnString.ToString());
                }
                while (!(objReturnString.ToString().EndsWith(sResult)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitFor()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }
        //Added for bug-id: 03/06/2011
        public StringBuilder WaitForPassThoughPort(String sResult)
        {
            // Waits the T15000 app setting, in milliseconds, before each read. It stops when the
            // trimmed buffer ends with sResult, and otherwise sends CRLF and tries again, with no
            // retry limit.
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                while (true)
                {
                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T15000"].ToString()));
                    objReturnString.Append(ReadExisting());
                    ThrowException(objReturnString.ToString());
                    if (objReturnString.ToString().Trim().EndsWith(sResult))
                        break;
                    SendCommandForPassThrough(sCrLf);
                }
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitForPassThoughPort()", LogLevelFlag.Constant);
                throw;
            }
            return objReturnString;
        }

        /// <summary>
        /// Writes without logging, unlike SendCommand.
        /// </summary>
        public void SendCommandForPassThrough(string sCommand)
        {
            try
            {
                CommPort.Write(sCommand);
            }
            catch (System.TimeoutException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendCommandForPassThrough()", LogLevelFlag.Constant);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendCommandForPassThrough()", LogLevelFlag.Constant);
                throw;
            }
        }


        /// <summary>
        /// Keeps reading until the buffer ends with sResult and not with "&lt;NaN&gt;". With
        /// sResult "&gt;", a buffer ending "&lt;NaN&gt;" ends with '&gt;' but still loops.
        /// </summary>
        public StringBuilder WaitForShouldNotEndWithNaN(String sResult)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());
                    ThrowException(objReturnString.ToString());
                }
                while (!(objReturnString.ToString().EndsWith(sResult)) || (objReturnString.ToString().EndsWith(sNaN)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitForShouldNotEndWithNaN()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }


        /// <summary>
        /// Returns on either ending. It does not check failure words, so polled transaction text
        /// containing a word such as BUSY does not abort the poll.
        /// </summary>
        public StringBuilder WaitForPollData(String sResult1, String sResult2)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());
                }
                while (!(objReturnString.ToString().EndsWith(sResult1)) && !(objReturnString.ToString().EndsWith(sResult2)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitForPollData()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }

        /// <summary>
        /// Either ending stops the wait, and failure words raise an exception.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());
                    ThrowException(objReturnString.ToString());
                }
                while (!(objReturnString.ToString().EndsWith(sResult1)) && !(objReturnString.ToString().EndsWith(sResult2)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitFor()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }
        //To provide wait till recieves String from modem
        public StringBuilder WaitForModemPoll(String sResult1, String sResult2)
        {
            // Like WaitForPollData, it stops on either ending without checking failure words.
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());
                }
                while (!(objReturnString.ToString().EndsWith(sResult1)) && !(objReturnString.ToString().EndsWith(sResult2)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitForModemPoll()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }

        /// <summary>
        /// Any of the three endings stops the wait, and failure words raise an exception.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());
                    ThrowException(objReturnString.ToString());
                }
                while (!(objReturnString.ToString().EndsWith(sResult1)) && !(objReturnString.ToString().EndsWith(sResult2)) && !(objReturnString.ToString().EndsWith(sResult3)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitFor()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }

        /// <summary>
        /// Five of the texts are matched at the end of the buffer, but sResult6 is matched anywhere
        /// in it.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5, String sResult6)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                do
                {
                    objReturnString.Append(ReadExisting());

                    ThrowException(objReturnString.ToString());
                }
                while (!(objReturnString.ToString().EndsWith(sResult1)) && !(objReturnString.ToString().EndsWith(sResult2)) && !(objReturnString.ToString().EndsWith(sResult3)) && !(objReturnString.ToString().EndsWith(sResult4)) && !(objReturnString.ToString().EndsWith(sResult5)) && !(objReturnString.ToString().Contains(sResult6)));
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitFor()", LogLevelFlag.Constant);
                throw;

            }
            return objReturnString;
        }

        /// <summary>
        /// Returns DefaultConn for the site from sittorlelixinfo. If several rows match it returns
        /// the last one's value, and if none match it returns empty.
        /// </summary>
        public string GetFscType(string sSiteId)
        {
            string sFscType = string.Empty;
            try
            {
                SqlConnection cnnRate = new SqlConnection(Connections._ConnString);
                cnnRate.Open();
                SqlCommand cmnd1 = new SqlCommand("Select  defaultconn  from sittorlelixinfo where  siteid =@SiteId", cnnRate);
                cmnd1.Parameters.AddWithValue("@SiteId", sSiteId ?? string.Empty);
                SqlDataReader reader = cmnd1.ExecuteReader();
                while (reader.Read())
                {
                    sFscType = reader.GetValue(0).ToString();
                }
                reader.Close();
                cmnd1.Dispose();
                cnnRate.Close();
            }
            catch (Exception)
            {
                throw;
            }
            return sFscType;
        }

        /// <summary>
        /// Reads every 5 s until the buffer ends with one of the first five texts or contains the
        /// sixth or seventh. For MODEM sites each miss waits another 7 s and sends CRLF. There is
        /// no timer, so only the port's read timeout and the failure words end a wait that never
        /// matches.
        /// </summary>
        public StringBuilder WaitForConnection(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5, String sResult6, String sResult7, String sFscType)
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                while (true)
                {
                    System.Threading.Thread.Sleep(5000);
                    objReturnString.Append(ReadExisting());
                    ThrowException(objReturnString.ToString());

                    if (sFscType == "MODEM")
                    {
                        if (objReturnString.ToString().EndsWith(sResult1) || objReturnString.ToString().EndsWith(sResult2)
                        || objReturnString.ToString().EndsWith(sResult3) || objReturnString.ToString().EndsWith(sResult4)
                        || objReturnString.ToString().EndsWith(sResult5) || objReturnString.ToString().Contains(sResult6) || objReturnString.ToString().Contains(sResult7))
                            break;
                        else
                        {
                            //To check the modem connection (ATC0) Each time send command in response of CONNECT
                            System.Threading.Thread.Sleep(7000);
                            SendCommand(sCrLf);
                        }
                    }
                    else
                    {
                        if (objReturnString.ToString().EndsWith(sResult1) || objReturnString.ToString().EndsWith(sResult2) ||
                            objReturnString.ToString().EndsWith(sResult3) || objReturnString.ToString().EndsWith(sResult4) ||
                            objReturnString.ToString().EndsWith(sResult5) || objReturnString.ToString().Contains(sResult6) || objReturnString.ToString().Contains(sResult7))
                            break;
                    }
                }

                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return objReturnString;
        }

        /// <summary>
        /// Checks once per T1000 interval: it reads when bytes are waiting and otherwise sends
        /// CRLF. It stops on any of the five endings and throws after iWebServiceTimeout (15 s).
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5)
        {
            //Adding time out increment to be set prompt for modem connection..!
            StringBuilder objReturnString = new StringBuilder();
            TimerControl objtimercontrol = new TimerControl(iWebServiceTimeout);
            try
            {
                objtimercontrol.Enabled = true;
                while (true)
                {
                    //Added on 17/09/2008 to minimize  the sending of the crlf while waiting in setprompt state
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    if (CommPort.BytesToRead > 0)
                    {
                        objReturnString.Append(ReadExisting());

                    }
                    else
                    {
                        SendCommand(sCrLf);
                    }
                    ThrowException(objReturnString.ToString());

                    // Expiry is checked only after a miss, so a match on the last pass still
                    // counts.
                    if (objReturnString.ToString().EndsWith(sResult1) || objReturnString.ToString().EndsWith(sResult2) || objReturnString.ToString().EndsWith(sResult3) || objReturnString.ToString().EndsWith(sResult4))
                    {
                        break;
                    } if (objReturnString.ToString().EndsWith(sResult5))
                    {
                        //sysconnect for -Ethernet connection in set prompt instead of timeout
                        break;
                    }
                    else if (objtimercontrol.Expired)
                    {
                        throw new Exception("Took too long in set prompt");
                    }

                }
                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitFor()", LogLevelFlag.Constant);
                throw;

            }
            finally
            {
                objtimercontrol = null;

            }
            return objReturnString;
        }

        /// <summary>
        /// Function to monitor FSC widows till it gets the response
        /// </summary>
        /// <param name="sResult1"></param>
        /// <param name="sResult2"></param>
        /// <param name="sResult3"></param>
        /// <param name="sResult4"></param>
        /// <param name="sResult5"></param>
        /// <param name="sResult6"></param>
        /// <param name="sResult7"></param>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5, String sResult6, String sResult7)
        {
            // Same loop as the five-ending version, but with seven endings, no failure-word check
            // and the iTerminalTimeout limit (180 s).
            StringBuilder objReturnString = new StringBuilder();
            TimerControl objtimercontrol = new TimerControl(iTerminalTimeout);
            try
            {
                objtimercontrol.Enabled = true;
                while (true)
                {
                    //Added on 17/09/2008 to minimize  the sending of the crlf while waiting in setprompt state
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    if (CommPort.BytesToRead > 0)
                    {
                        objReturnString.Append(ReadExisting());
                    }
                    else
                    {
                        SendCommand(sCrLf);
                    }
                    if (objReturnString.ToString().EndsWith(sResult1) || objReturnString.ToString().EndsWith(sResult2) ||
                        objReturnString.ToString().EndsWith(sResult3) || objReturnString.ToString().EndsWith(sResult4) ||
                        objReturnString.ToString().EndsWith(sResult5) || objReturnString.ToString().EndsWith(sResult6))
                    {
                        break;
                    }
                    else if (objReturnString.ToString().EndsWith(sResult7))
                    {
                        break;
                    }
                    else if (objtimercontrol.Expired)
                    {
                        throw new Exception("Took too long to respond, so timed out");
                    }
                }

                FormatRecvMessage(SiteID, objReturnString.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "WaitFor()", LogLevelFlag.Constant);
                throw;
            }
            finally
            {
                objtimercontrol = null;
            }
            return objReturnString;
        }

        #endregion

        #region Common Functions

        /// <summary>
        /// to send bye command to FSC
        /// </summary>
        /// <returns></returns>
        public StringBuilder SendByeCommand()
        {
            // First restores the device menu when MenuEnabled says it was turned off. Then it ends
            // the session with BYE and waits for "BYE!" plus CRLF, or a CRLF followed by $.
            try
            {
                //Added for menu
                COMFSCMenuEnable();
                SendCommand(sCmdBye + sCrLf);
                return WaitFor("BYE!" + sCrLf, sCrLf + sDollar);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendByeCommand()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// to close the serial port
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (CommPort.IsOpen)
                {
                    FormatStatusMessage("Port is closed!");
                    // DTR is cleared before the port is closed and disposed.
                    CommPort.DtrEnable = false;
                    CommPort.Close();
                    CommPort.Dispose();	//To clear the memory
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ClosePort()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// to check data available in the serial port
        /// </summary>
        public void CheckDataAvailable()
        {
            try
            {
                // Throws when nothing is waiting to be read.
                if (CommPort.BytesToRead == 0)
                {
                    throw new Exception("No response from modem");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CheckDataAvailable()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Sends the trimmed password one character per write, each masked in the log, then a CRLF
        /// that is logged as normal.
        /// </summary>
        public void SendPassword(String sPassword)
        {
            try
            {
                foreach (char ch in sPassword.Trim().ToCharArray())
                {
                    SendCommandForPassword(Convert.ToString(ch));
                }
                SendCommand(sCrLf);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SendPassword()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion

        #region Card Backup

        /// <summary>
        /// Stores the card backup text with the site and user through stp_SaveCardBackupXml.
        /// </summary>
        public void SaveCardBackupXMLFile(String sSiteId, StringBuilder objXmlString, String sUserId)
        {
            try
            {
                SqlParameter[] arParam = new SqlParameter[3];
                arParam[0] = new SqlParameter("@vSiteId", sSiteId);
                arParam[1] = new SqlParameter("@xBackupFile", objXmlString.ToString());
                arParam[2] = new SqlParameter("@vUserId", sUserId);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveCardBackupXml", arParam);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SaveCardBackupXMLFile()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion

        #region Card Update

        /// <summary>
        /// Two-digit checksum. It adds each character code, and whenever the running total reaches
        /// four digits it keeps the last three. At the end a three-digit total keeps its last two,
        /// and the result is padded to two. "AB" gives 65 + 66 = 131, so "31"; an empty string
        /// gives "00".
        /// </summary>
        public string CalculateCheckSum(string sInputString)
        {
            int sTempTotal = 0;
            int sTempLength, i;
            string sTempString;
            try
            {
                foreach (char ch in sInputString.ToCharArray())
                {
                    sTempTotal = sTempTotal + Convert.ToInt32(ch);
                    sTempLength = sTempTotal.ToString().Length;
                    // A running total of 990 plus 'z' (122) is 1112, which becomes 112.
                    sTempTotal = sTempLength > 3 ? Convert.ToInt32(sTempTotal.ToString().Substring(1, 3)) : sTempTotal;
                }
                sTempLength = sTempTotal.ToString().Length;
                sTempTotal = sTempLength > 2 ? Convert.ToInt32(sTempTotal.ToString().Substring(1, 2)) : sTempTotal;
                sTempString = sTempTotal.ToString().PadLeft(2, '0');
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CalculateCheckSum()", LogLevelFlag.Constant);
                throw;

            }
            return sTempString;
        }//EndFunction

        /// <summary>
        /// After line breaks are removed, the last two characters are the checksum of everything
        /// before them. "AB31" is correct because "AB" sums to 131. Fewer than two characters makes
        /// Substring throw.
        /// </summary>
        public bool IsCheckSumCorrect(String sTransaction)
        {
            try
            {
                sTransaction = sTransaction.Replace(sCrLf, string.Empty).Replace("\r", string.Empty);
                int iCheckSum = Convert.ToInt32(CalculateCheckSum(sTransaction.Substring(0, sTransaction.Length - 2)));
                int iCheckSumInString = Convert.ToInt32(sTransaction.Substring(sTransaction.Length - 2, 2));
                if (iCheckSum > 99 || iCheckSumInString > 99)
                {
                    throw new Exception("Checksum out of range");
                }
                return iCheckSum == iCheckSumInString ? true : false;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "IsCheckSumCorrect()", LogLevelFlag.Constant);
                throw;

            }
        }//EndFunction

        /// <summary>
        /// A record ends with '/' followed by one or two digits: "7/12" and "7/5" pass, while
        /// "7/123" and "7/x" do not. Any control character left after line breaks are removed
        /// throws from IsNonPrintableCharPresent.
        /// </summary>
        public bool IsRecordString(String sTransaction)
        {
            bool bReturn = false;
            try
            {
                sTransaction = sTransaction.Replace(sCrLf, string.Empty).Replace("\r", string.Empty);
                IsNonPrintableCharPresent(sTransaction);
                if ((sTransaction.Length >= 1) && char.IsNumber(char.Parse(sTransaction.Substring(sTransaction.Length - 1, 1))))
                {
                    if (sTransaction.Substring(sTransaction.Length - 2, 1).Equals("/"))
                    {
                        bReturn = true;
                    }
                    else if (char.IsNumber(char.Parse(sTransaction.Substring(sTransaction.Length - 2, 1))) && sTransaction.Substring(sTransaction.Length - 3, 1).Equals("/"))
                    {
                        bReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "IsRecordString()", LogLevelFlag.Constant);
                throw;

            }
            return bReturn;
        }//EndFunction

        /// <summary>
        /// Removes line breaks and puts the last character in sRepeatChar. When it is R or X, it is
        /// also cut from the record; otherwise the record keeps it. "12/34R" becomes "12/34" with
        /// "R", and an empty record throws.
        /// </summary>
        public void StripSignalCharacter(ref string sRecord, ref string sRepeatChar)
        {
            try
            {
                sRecord = sRecord.Replace(sCrLf, string.Empty).Replace("\r", string.Empty);
                sRepeatChar = sRecord.Substring(sRecord.Length - 1, 1);
                // CommonClass.sRepeatChar names the constant, because the parameter with the same
                // name hides it.
                if (sRepeatChar.Equals(CommonClass.sRepeatChar) || sRepeatChar.Equals(sTerminateChar))
                {
                    sRecord = sRecord.Substring(0, sRecord.Length - 1);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "StripSignalCharacter()", LogLevelFlag.Constant);
                throw;

            }

        }//EndFunction

        /// <summary>
        /// to check whether all the character are in ascii 
        /// </summary>
        /// <param name="sTransaction"></param>
        private void IsNonPrintableCharPresent(string sTransaction)
        {
            // Throws on the first character outside 32 to 126, the same range IsPrintable accepts.
            try
            {
                foreach (char achr in sTransaction.ToCharArray())
                {
                    if ((Convert.ToInt32(achr) < 32) || (Convert.ToInt32(achr) >= 127))
                    {
                        throw new Exception("Unknown response received from device");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "IsNonPrintableCharPresent()", LogLevelFlag.Constant);
                throw;

            }

        }//EndFunction

        /// <summary>
        /// Builds a card line from the code letters. Each letter appends the column of that name
        /// and '/'. B, in either case, appends columns 1 to 5 run together, with columns 3 and 4 as
        /// whole numbers, then '/'. The two-digit checksum ends the line: code "ac" with a = "12"
        /// and c = "X" gives "12/X/81", since "12/X/" sums to 281.
        /// </summary>
        public string MakeStringForCard(DataRow Row, string sCode)
        {
            try
            {
                StringBuilder objTemp = new StringBuilder();
                foreach (Char ch in sCode.ToCharArray())
                {
                    if (ch.ToString().ToUpper().Equals("B"))
                    {
                        objTemp.Append(Row[1].ToString());
                        objTemp.Append(Row[2].ToString());
                        // Convert.ToInt32 drops decimals and leading zeros from text, so 5.0 is
                        // written as 5, and DBNull throws.
                        objTemp.Append(Convert.ToInt32(Row[3]).ToString());
                        objTemp.Append(Convert.ToInt32(Row[4]).ToString());
                        objTemp.Append(Row[5].ToString() + "/");
                    }
                    else
                    {
                        objTemp.Append(Row[ch.ToString()].ToString() + "/");
                    }
                }
                string sCheckSumValue = CalculateCheckSum(objTemp.ToString());
                objTemp.Append(sCheckSumValue);
                return objTemp.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "MakeStringForCard()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Account form: B appends columns 2, 3 and 4 as text, then '/'. Other letters and the
        /// checksum work as in MakeStringForCard.
        /// </summary>
        public string MakeStringForAccount(DataRow Row, string sCode)
        {
            try
            {
                StringBuilder objTemp = new StringBuilder();
                foreach (Char ch in sCode.ToCharArray())
                {
                    if (ch.ToString().ToUpper().Equals("B"))
                    {
                        objTemp.Append(Row[2].ToString());
                        objTemp.Append(Row[3].ToString());
                        objTemp.Append(Row[4].ToString() + "/");
                    }
                    else
                    {
                        objTemp.Append(Row[ch.ToString()].ToString() + "/");
                    }
                }
                string sCheckSumValue = CalculateCheckSum(objTemp.ToString());
                objTemp.Append(sCheckSumValue);
                return objTemp.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "MakeStringForAccount()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Delete form: every code letter appends its column and '/', then the checksum is added. B
        /// gets no special handling here.
        /// </summary>
        public string MakeStringForDelete(DataRow Row, string sCode)
        {
            try
            {
                StringBuilder objTemp = new StringBuilder();
                foreach (Char ch in sCode.ToCharArray())
                {
                    objTemp.Append(Row[ch.ToString()].ToString() + "/");
                }
                string sCheckSumValue = CalculateCheckSum(objTemp.ToString());
                objTemp.Append(sCheckSumValue);
                return objTemp.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "MakeStringForDelete()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Sets the status for the successfull card update for individual records.And also sets the status
        /// in CardUpdateSite table
        /// </summary>
        ///<param name="obj"></param>
        public void UpdateCardStatusAfterFSCUpdated(object obj)
        {
            // obj must be a SqlParameter[], or the cast throws InvalidCastException. The array
            // goes to stp_UpdateCardStatusAfterFSCUpdated unchanged.
            try
            {
                SqlParameter[] arParams = (SqlParameter[])obj;
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateCardStatusAfterFSCUpdated", arParams);


            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateCardStatusAfterFSCUpdated()", LogLevelFlag.Constant);
                throw;

            }
        }

        //Added on 7.5.0.2 for bulk loading
        public void BulkUpdateCardStatusAfterFSCUpdated(object obj)
        {
            // Only the values of the first two parameters are used, as site id and card number.
            // They get fresh names and a CommandTimeout of 150000 seconds.
            try
            {
                SqlParameter[] arParams = (SqlParameter[])obj;

                using (SqlConnection cn = new SqlConnection(Connections._ConnString))
                {

                    SqlCommand sqlcmd = new SqlCommand();
                    SqlParameter param;
                    DataSet ds = new DataSet();

                    cn.Open();
                    sqlcmd.Connection = cn;
                    sqlcmd.CommandType = CommandType.StoredProcedure;
                    sqlcmd.CommandText = "stp_BulkUpdateCardStatusAfterFSCUpdated";

                    param = new SqlParameter("@vSiteId", arParams[0].Value);
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.String;
                    sqlcmd.Parameters.Add(param);

                    param = new SqlParameter("@vCardNumber", arParams[1].Value);
                    param.Direction = ParameterDirection.Input;
                    param.DbType = DbType.String;
                    sqlcmd.Parameters.Add(param);

                    new SqlDataAdapter(sqlcmd)
                    {
                        SelectCommand = { CommandTimeout = 150000 }
                    }.Fill(ds);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "BulkUpdateCardStatusAfterFSCUpdated()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Sets the status for the successfull card update for individual records.And also sets the status
        /// in CardUpdateSite table
        /// </summary>
        ///<param name="obj"></param>
        public void UpdateAccountStatusAfterFSCUpdated(object obj)
        {
            try
            {
                // Same pattern for account status: obj must be a SqlParameter[], and it is passed
                // on as is.
                SqlParameter[] arParms = (SqlParameter[])obj;
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateAccountStatusAfterFSCUpdated", arParms);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "UpdateAccountStatusAfterFSCUpdated()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Deletes the entry in Card Update Site after card and account are updated .
        /// </summary>
        /// <param name="obj"></param>
        public void DeleteFromCardUpdateSite(object obj)
        {
            try
            {
                // Element 0 supplies the card-update-site id and element 1 the site id. Their
                // original parameter names are not used.
                SqlParameter[] parms = (SqlParameter[])obj;
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@iCardUpdateSiteId", parms[0].Value);
                arParms[1] = new SqlParameter("@vSiteId", parms[1].Value);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_DeleteCardUpdateSite", arParms);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "DeleteFromCardUpdateSite()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion

        #region Backup Restore

        /// <summary>
        /// Stores the site backup text with the site and user through stp_SaveSiteBackupXml.
        /// </summary>
        public void SaveBackupXMLFile(String sSiteId, StringBuilder sXmlFile, String sUserId)
        {
            try
            {
                SqlParameter[] arParam = new SqlParameter[3];
                arParam[0] = new SqlParameter("@vSiteId", sSiteId);
                arParam[1] = new SqlParameter("@xBackupFile", sXmlFile.ToString());
                arParam[2] = new SqlParameter("@vUserId", sUserId);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveSiteBackupXml", arParam);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "SaveBackupXMLFile()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion

        #region Polling Transactions From FSC

        /// <summary>
        /// Polls the device's transactions into XML. It writes TransData and TransSite, sends SHOW
        /// TRANS CF, then gathers the output chunk by chunk. Each complete record line is checked,
        /// added to the XML and acknowledged with CR, and a logged-in prompt ends the listing. The
        /// final chunk closes the XML, and InsertPollTransData stores the document.
        /// </summary>
        public void DoTransactions()
        {
            StringBuilder sOutputString = new StringBuilder();
            // Writes into ImportPollDataOnFailed, so FlushPropertyValues must run between polls.
            XmlTextWriter writer = new XmlTextWriter(ImportPollDataOnFailed);
            bool bFirstRecord = true;
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("TransData");
                writer.WriteStartElement("TransSite");
                writer.WriteString(SiteID);
                writer.WriteEndElement();
                sOutputString.Remove(0, sOutputString.Length);
                // A bare CR first brings the device to its > prompt before the command is sent.
                SendCommand(sCr);
                WaitFor(PROMPT_PRIV);
                SendCommand(sCmdShowTransCf + sCrLf);
                while (true)
                {

                    // WaitForPollData returns at a CRLF or a '>', which may fall in the middle of
                    // a record. Chunks pile up until one of the tests below passes.
                    sOutputString.Append(WaitForPollData(sCrLf, PROMPT_PRIV));
                    // A chunk that ends in CRLF but is not a record, such as the echoed command,
                    // stays in the buffer and joins the next line. That is why the header chunk
                    // contains SHOW TRANS CF.
                    if (IsRecordString(sOutputString.ToString()) && sOutputString.ToString().EndsWith(sCrLf))
                    {
                        objConsoleMessage.PrintPollingMessage(sOutputString.ToString());
                        if (bFirstRecord)
                        {
                            // Only the first record is checked as the header. CheckHeader throws
                            // on a bad header and sets DateIndex on a good one.
                            if (CheckHeader(sOutputString.ToString()))
                            {
                                bFirstRecord = false;
                            }
                        }
                        CreateXMLForPolling(writer, sOutputString.ToString());
                        sOutputString.Remove(0, sOutputString.Length);
                        // CR asks the device for the next record.
                        SendCommand(sCr);
                    }
                    else if (sOutputString.ToString().EndsWith(PROMPT_PRIV) && EndsWithPrompt(sOutputString))
                    {
                        // Both tests together need a logged-in prompt at the end, so a bare '>'
                        // keeps the loop reading.
                        break;
                    }
                }
                // The last chunk holds the prompt, and CreateXMLForPolling closes the XML when
                // that chunk contains "//" plus CRLF.
                objConsoleMessage.PrintPollingMessage(sOutputString.ToString());
                CreateXMLForPolling(writer, sOutputString.ToString());
                sOutputString.Remove(0, sOutputString.Length);
                objConsoleMessage.PrintPollingMessage("Polling process done successfully");

                //Added on 30/07/2008 for Inserting Polled data into Table.
                InsertPollTransData();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "DoTransactions()", LogLevelFlag.Constant);
                // Once the header was accepted, a failure still closes the open elements with a
                // terminator chunk. ImportPollDataOnFailed then holds complete XML for the records
                // read so far.
                if (!bFirstRecord)
                {
                    CreateXMLForPolling(writer, "//" + sCrLf);
                }
                throw;

            }
        }

        /// <summary>
        /// Checks the header record. Line breaks become '/', and the second-to-last '/' field, the
        /// one before the trailing digits, must contain b, c, d, f, g, h and i. DateIndex becomes 2
        /// when b comes first and 5 otherwise. "SHOW TRANS CF/bcdfghi/12/" gives "bcdfghi" and
        /// DateIndex 2.
        /// </summary>
        private bool CheckHeader(string sHeader)
        {
            try
            {
                sHeader = sHeader.Replace(sCrLf, "/").Trim();

                char[] sDelim = new char[1];
                sDelim[0] = Convert.ToChar("/");
                String[] sArr = sHeader.Split(sDelim, StringSplitOptions.RemoveEmptyEntries);
                sHeader = sArr[sArr.Length - 2];
                if (sHeader.Contains("b") && sHeader.Contains("c") && sHeader.Contains("d") && sHeader.Contains("f") && sHeader.Contains("g") && sHeader.Contains("h") && sHeader.Contains("i"))
                {
                    DateIndex = sHeader.IndexOf('b') == 0 ? 2 : 5;
                    return true;
                }
                else
                    throw new Exception("Invalid FSC transaction header received");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "CheckHeader()", LogLevelFlag.Constant);
                throw;

            }
        }//End Function

        #endregion

        #region Clear After Polling

        /// <summary>
        /// Clears the device's transactions up to the last polled date and sequence. If the device
        /// warns that bank transactions are unsent, it answers N and nothing is cleared; otherwise
        /// it answers Y. Without polled values it only prints a message.
        /// </summary>
        public void ClearTransactionsAfterPoll()
        {
            StringBuilder objReturnString = new StringBuilder();
            bool bClearTransactions = false;
            try
            {
                if (!string.IsNullOrEmpty(LastTransDate) && !string.IsNullOrEmpty(LastTransSequenceNumber))
                {
                    Thread.Sleep(100);
                    SendCommand(sCmdClearTransactions + LastTransDate + sCmdClearTransactionsSequence + LastTransSequenceNumber + sCrLf);
                    objReturnString = WaitFor(PROMPT_PRIV, sQuestionMark);
                    objConsoleMessage.PrintPollingMessage(objReturnString.ToString());
                    // bClearTransactions ends true after the N answer, and the message below then
                    // reports that the transactions were not cleared.
                    if (objReturnString.ToString().Contains(sWarning))
                    {
                        SendCommand(sCmdNo + sCrLf);
                        bClearTransactions = true;
                    }
                    else
                    {
                        SendCommand(sCmdYes + sCrLf);
                        bClearTransactions = false;
                    }
                    objReturnString = WaitFor(PROMPT_PRIV);
                    objConsoleMessage.PrintPollingMessage(objReturnString.ToString());
                    if (bClearTransactions)
                    {
                        objConsoleMessage.PrintPollingMessage("Transactions are not cleared");
                    }
                    else
                    {
                        objConsoleMessage.PrintPollingMessage("Transactions are cleared");
                    }
                }
                else
                {
                    objConsoleMessage.PrintPollingMessage("No transactions are available to clear");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "ClearTransactionsAfterPoll()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion

        #region COM FSC Menu

        /// <summary>
        /// Sends SET MENU, answers N to its question, then waits for the &gt; prompt.
        /// </summary>
        public void COMFSCMenuDisable()
        {
            try
            {
                SendCommand(sCmdSetMenu + sCrLf);
                WaitFor(sQuestionMark);
                SendCommand(sCmdNo + sCrLf);
                WaitFor(PROMPT_PRIV);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "COMFSCMenuDisable()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Works only while MenuEnabled is true. It sends SET MENU, answers Y, then steps through
        /// the menu with COMFSCMenuHandling. That call sets MenuEnabled to true, and the reset
        /// after it leaves the flag false, so a second call sends nothing.
        /// </summary>
        public void COMFSCMenuEnable()
        {
            try
            {
                if (MenuEnabled)
                {
                    SendCommand(sCmdSetMenu + sCrLf);
                    WaitFor(sQuestionMark);
                    SendCommand(sCmdYes + sCrLf);
                    WaitFor(sReturnKeyPrompt);
                    COMFSCMenuHandling();
                    MenuEnabled = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "COMFSCMenuEnable()", LogLevelFlag.Constant);
                throw;

            }
        }

        /// <summary>
        /// Answers the RETURN-key prompt and then the category prompt with CRLF to get back to
        /// &gt;, and sets MenuEnabled.
        /// </summary>
        public void COMFSCMenuHandling()
        {
            StringBuilder objReturnString = new StringBuilder();
            try
            {
                SendCommand(sCrLf);
                objReturnString = WaitFor(sCategoryPrompt);
                objConsoleMessage.PrintConnectionMessage(objReturnString.ToString());
                SendCommand(sCrLf);
                objReturnString = WaitFor(PROMPT_PRIV);
                objConsoleMessage.PrintConnectionMessage(objReturnString.ToString());
                MenuEnabled = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "SEMessages", "COMFSCMenuHandling()", LogLevelFlag.Constant);
                throw;

            }
        }

        #endregion
    }
}
