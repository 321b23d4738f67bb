/*
 * Handles one session with a fuel-site controller and the report exports tied to its schedule. An
 * Initialize*Property method first loads a scheduler DataRow into the instance. SetPrompt,
 * SendCommand and the WaitFor family then talk to the site over CommPort, reading through
 * ReadExisting and turning modem failure text into exceptions with ThrowException. DoTransactions
 * streams polled records into XML through CreateXMLForPolling and stores them with
 * InsertPollTransData. PrintScheduleReports fetches rows with GetExportData and writes files or
 * starts a print handler. The Update*Log methods record results in SQL and in static per-poll
 * DataTables that all threads share under locks.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO.Ports;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using System.Web.Services;
using System.Threading;
using System.Net.NetworkInformation;
using System.Data.Sql;
using DataBaseLayer;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Web.Mail;


namespace ServiceEngine
{
    /// <summary>
    /// Each instance holds one run's site settings in its instance fields. The static DataTables,
    /// lock objects, control-character strings and scheduler flags below are shared by every
    /// instance and thread, so a change to them is seen across the whole process.
    /// </summary>
    public class CommonClass
    {
        #region Public Variables
        /// <summary>
        /// Process names compared with Process. PrintReports holds "PrintReport" with no trailing
        /// s. InitializeLinkedPrintReportProperty stores that exact text, and
        /// UpdateSchedulerPollLog tests for it.
        /// </summary>
        public const string RestoreCard = "RestoreCard";
        public const string RestoreSystem = "RestoreSystem";
        public const string UpdateCard = "UpdateCard";
        public const string Polling = "Polling";
        public const string BackupCard = "BackupCard";
        public const string BackupSystem = "BackupSystem";
        public const string PrintReports = "PrintReport";
        public const string Scheduler = "Scheduler";
        public const string Reprice = "Reprice";
        public const string ATGData = "ATGData";
        private bool bIsPassThroughPortEnabled;
        private bool bCalculateMPG;
        private int iDateIndex;
        private int lOldBytesToRead;
        private SerialPort objCommPort;
        private bool bProcessSuccess;
        private bool bIsPollSuccess;
        private bool bIsCardUpdateSuccess;
        private bool bIsCardRestoreSuccess;
        private bool bIsCardBackupSuccess;
        private bool bIsSysBackupSuccess;
        private bool bIsSysRestoreSuccess;
        private int iBaudRate;
        private int iDataBits;
        private bool bMenuEnabled;
        private bool bImportPollData;
        private bool bDisableCardUpdate;
        private bool bPollTankGauge;
        /// <summary>
        /// Backs AfterSuccess. Although it carries an s prefix it is a bool. It decides whether a
        /// linked report needs the previous step to have succeeded.
        /// </summary>
        private bool sAfterSuccess;
        private int iRetries;
        private bool bUpdateCardAfterPoll;
        private bool bClearTransAfterPoll;
        private bool bIsProcessSuccessful;
        private bool bSiteGuageComModem;
        private bool bIsLinkedProcessSuccessful;
        private int iGaugeType;
        private bool bSupportsRec; //Addedd for SupportsRec feature in Scheduler
        private int iLinkedPollID;
        private bool bLinkedAfterScuccess;
        /// <summary>
        /// Hold time passed to the TimerControl in WaitForCarrierDetect. WaitForCarrierDetect
        /// throws "Carrier is not Detected" once that timer reports expiry.
        /// </summary>
        public const int iCDHoldingTimeout = 90000;
        public const int iReadTimeout = 300000;
        public const int iWriteTimeout = 300000;
        public const int iSortReadTimeout = 900000;
        public const int iTerminalTimeout = 180000;
        public const int iWebServiceTimeout = 15000;
        public const int iModemConnectionSleepTime = 35000;
        /// <summary>
        /// SetPrompt compares its counter with this before it handles each reply. The counter
        /// starts at 0, so replies 1 to 21 are handled, and reading a 22nd reply throws "Retires
        /// exceeded to set the prompt".
        /// </summary>
        public const int iSetPromptRetries = 20;
        /// <summary>
        /// Prompt strings are matched against the result of GetResponseNoSend. That method trims
        /// the last received line and keeps at most its final 10 characters, which is why the
        /// longer prompts here are cut. For example, " PASSWORD:" is the tail of "ENTER MAIN
        /// PASSWORD:".
        /// </summary>
        public const string PROMPT_REMOTE = "r>";
        public const string PROMPT_RESTRICT = "$";
        public const string PROMPT_PRIV = ">";
        public const string PROMPT_PRIV_LOGGEDIN = "P>";
        public const string PROMPT_REMOTE_LOGGEDIN = "R>";
        /// <summary>
        /// GetResponseNoSend keeps r&gt; and l&gt; in lowercase and uppercases every other reply.
        /// As a result, R&gt;, P&gt; and L&gt; mean logged in, while r&gt; and l&gt; still need a
        /// password or HELLO.
        /// </summary>
        public const string PROMPT_LANPORT = "l>";
        public const string PROMPT_LANPORT_PRIV_LOGGEDIN = "L>";
        /// <summary>
        /// The tail of "'RETURN' KEY" after uppercasing and cutting to 10 characters. SetPrompt
        /// answers this prompt and the CATEGORY prompt with a bare CRLF.
        /// </summary>
        public const string PROMPT_MENU_RETURNKEY = "ETURN' KEY";
        public const string PROMPT_MENU_CATAGORY = " CATEGORY:";
        public const string PROMPT_PASSWORD = " PASSWORD:";
        public const string PROMPT_BAD_PASSWORD = "BAD PASSWORD";
        public const string PROMPT_BAD_PASSWORD_DISCONNECT = "DISCONNECT";
        /// <summary>
        /// The 10-character tail of a yes/no question. SetPrompt sends nothing in reply; it only
        /// counts the reply toward the retry limit.
        /// </summary>
        public const string PROMPT_MEMORY_ERROR = "OR (Y/N) ?";
        /// <summary>
        /// The site never sends this text. GetResponseNoSend substitutes the whole string when a
        /// reply contains a BEL character (code 7), and SetPrompt then fails with a main password
        /// error.
        /// </summary>
        public const string PROMPT_BEL = "(7)";
        public const string sCrLf = "\r\n";
        public const string sLf = "\n";
        public const string sCr = "\r";
        /// <summary>
        /// Printable "(n)" forms. FormatSendMessage and FormatRecvMessage write these to the log in
        /// place of control characters, and ParseStr turns "(n)" groups in dial strings back into
        /// characters.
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
        public const string sQuestionMark = "? ";
        /// <summary>
        /// Asks the site to list its stored transactions. CreateXMLForPolling also treats a reply
        /// that contains this text as the header record.
        /// </summary>
        public const string sCmdShowTransCf = "SHOW TRANS CF";
        public const string sCmdNo = "N";
        public const string sCmdYes = "Y";
        public const string sCmdBackup = "BACKUP";
        public const string sCmdSysBackup = "SYSBACKUP";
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
        /// Field terminator. MakeStringForCard and its siblings end each field with it before the
        /// checksum. IsRecordString looks for its first character just before the trailing digits.
        /// CreateXMLForPolling treats it followed by CRLF as the end of polled data.
        /// </summary>
        public const string sEndofRecord = "//";
        public const string sCmdBye = "BYE";
        public const string sCmdShowCardSummary = "SHOW CARD SUMMARY";
        public const string sCmdShowVersion = "SHOW VERSION";
        public const string sCmdSetMenu = "SET MENU";
        public const string sCmdPass = "PASS";
        public const string sHashCollan = "#: ";
        public const string sCollanWithSpace = ": ";
        public const string sCmdLi = "li";
        /// <summary>
        /// StripSignalCharacter cuts a trailing X or R off a record and hands that letter back to
        /// the caller.
        /// </summary>
        public const string sTerminateChar = "X";
        public const string sRepeatChar = "R";
        /// <summary>
        /// Modem and site failure texts. ThrowException searches the uppercased reply for each one
        /// and raises an exception that names the first one it finds.
        /// </summary>
        public const string sNoDialtone = "NO DIAL TONE";
        public const string sNoAnswer = "NO ANSWER";
        public const string sBusy = "BUSY";
        public const string sBadPassword = "BAD PASSWORD";
        public const string sNoCarrier = "NO CARRIER";
        public const string sDoesNotExist = "DOES NOT EXIST";
        public const string sError = "ERROR";
        public const int iNoCURepeat = 2;
        public const string sCtrlAAscii = "(1)";
        public const string sCmdUpdate = "UPDATE ";
        public const string sCmdRestore = "RESTORE ";
        public const string sCmdClearTransactions = "CLEAR TRANSACTIONS ";
        public const string sCmdClearTransactionsSequence = " SEQUENCE ";
        public const string sDollar = "$";
        public const string sOK = "OK";
        /// <summary>
        /// Prefixes written in front of each log line, so status, sent, received and error entries
        /// can be told apart in one site log.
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
        /// When the reply to CLEAR TRANSACTIONS contains this text, ClearTransactionsAfterPoll
        /// answers N instead of Y, and the transactions stay on the site.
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
        /// WaitForShouldNotEndWithNaN keeps reading for as long as the received text ends with this
        /// marker.
        /// </summary>
        public const string sNaN = "<NaN>";//Added for passthrough functionality
        public const string sOpenParen = "(";//Added for passthrough functionality
        /// <summary>
        /// Per-poll completion tables that every thread shares. Each row carries PollID, SiteID and
        /// a Status. Status stays DBNull until that site's run reports. Once no row of a poll is
        /// DBNull, the Update*PollLog methods write one combined result and delete the poll's rows.
        /// </summary>
        public static DataTable dtSchedulerPollLastResult = new DataTable();
        public static DataTable dtATGSchedulerPollLastResult = new DataTable();
        /// <summary>
        /// Makes InsertPollTransData() calls from all instances run one at a time, so two poll XML
        /// inserts never overlap.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// Held by DeadLockUpdateAll around its stored procedure call. UpdateSchedulerPollLog and
        /// UpdateFSCSchedulerPollLog call it while already holding lockerPollLastResult, so the
        /// lock order is lockerPollLastResult first, then this lock.
        /// </summary>
        public static object lockerDeadLockUpdate = new object();
        /// <summary>
        /// Serializes every change to dtSchedulerPollLastResult across threads.
        /// </summary>
        internal static object lockerPollLastResult = new object();
        private string tempTest = String.Empty;
        /// <summary>
        /// Raw text of the last transaction record written by CreateXMLForPolling.
        /// FindDateandSequenceNumber parses it into LastTransDate and LastTransSequenceNumber. A
        /// new header record clears it.
        /// </summary>
        private string sLastTrans = String.Empty;
        private string sLastTransDate = String.Empty;
        private string sPollID = String.Empty;
        private string sLastTransSequenceNumber = String.Empty;
        public const string sLogMailSubject = "ServiceEngine Log";
        public const string sLogMailBody = "Please find an attached log file which you have requested for.";
        private ConsoleMessage objConsoleMessage = new ConsoleMessage();
        /// <summary>
        /// Shared by FormatStatusMessage, FormatSendMessage, FormatRecvMessage and
        /// FormatErrrMessage, which all write to the per-site log.
        /// </summary>
        Log objLog = new Log();
        private StringBuilder finalMessage = new StringBuilder();
        private string sSiteId = String.Empty;
        private string sParity = String.Empty;
        private string sStopBits = String.Empty;
        private string sPortName = String.Empty;
        private string sPhoneNumber = String.Empty;
        private string sPreDialString = String.Empty;
        private string sPostDialString = String.Empty;
        private string sModemInitString = String.Empty;
        private string sPassword1 = String.Empty;
        private string sPassword2 = String.Empty;
        private string sPassword3 = String.Empty;
        private string sIPAddress = String.Empty;
        private string sIPPortNumber = String.Empty;
        /// <summary>
        /// Base name of the next export file. Export and CustomExport replace it with the report
        /// name plus the date, and Export clears it after writing.
        /// </summary>
        private string sExpRptFileName = "Transactions";
        private string sProcess = String.Empty;
        private string sUserName = String.Empty;
        private string sReportParameters = String.Empty;
        private string sLinkNext = String.Empty;
        private string sLinkToAnother = String.Empty;
        private string sConnectionType = String.Empty;
        private string sGaugePassword = String.Empty;
        /// <summary>
        /// Receives the poll XML written by DoTransactions. InsertPollTransData() stores its whole
        /// text, and FlushPropertyValues swaps in an empty writer for the next poll.
        /// </summary>
        private System.IO.StringWriter swImportPollData =  new System.IO.StringWriter();
        private DataTable dtATGCommands = new DataTable();
        private DataSet dsExport = new DataSet();
       
        /// <summary>
        /// Read once when the instance is created. If the ExportFile app setting is missing,
        /// ToString is called on null and construction throws. Every export file and folder check
        /// uses this path.
        /// </summary>
        private string sExpFilePath = ConfigurationManager.AppSettings["ExportFile"].ToString();
        private string sFileName = String.Empty;
        private string sRptNo = String.Empty;
        public string EmailIds = String.Empty;
        /// <summary>
        /// Control characters built from their codes: Ctrl-Y is 25, Ctrl-C is 3 and Ctrl-Z is 26.
        /// sSTART_STRING is code 1, and sEND_STRING is code 3, the same character as sCmdCtrlC.
        /// </summary>
        public static string sCmdCtrlY = Convert.ToChar(25).ToString();
        public static string sCmdCtrlC = Convert.ToChar(3).ToString();
        public static string sCmdCtrlZ = Convert.ToChar(26).ToString();
        public static string sSTART_STRING = Convert.ToChar(1).ToString();
        public static string sEND_STRING = Convert.ToChar(3).ToString();
        public static string sNO_PORT_ACCESS = ATGGeneral.ERROR_STRING;

        /// <summary>
        /// These are the control characters with codes 0 to 9, not the digits. FormatSendMessage
        /// rewrites each one as "(0)" to "(9)" in the log. sNumber7 is BEL, which is one of the
        /// endings GetResponseNoSend waits for.
        /// </summary>
        public static string sNumber0 = Convert.ToChar(0).ToString();
        public static string sNumber1 = Convert.ToChar(1).ToString();
        public static string sNumber2 = Convert.ToChar(2).ToString();
        public static string sNumber3 = Convert.ToChar(3).ToString();
        public static string sNumber4 = Convert.ToChar(4).ToString();
        public static string sNumber5 = Convert.ToChar(5).ToString();
        public static string sNumber6 = Convert.ToChar(6).ToString();
        public static string sNumber7 = Convert.ToChar(7).ToString();
        public static string sNumber8 = Convert.ToChar(8).ToString();
        public static string sNumber9 = Convert.ToChar(9).ToString();


        public static bool bSchdulerRequestStarted = false;
        public static string sCmdDwnPct = "dwn pct";

        public static bool bATGSchdulerRequestStarted = false;
        /// <summary>
        /// Crystal parameter names. AssignProceduresParm fills them for the chosen module and
        /// PrintReportsForScheduler reads them. A module that does not set a slot leaves the name
        /// from an earlier call in place.
        /// </summary>
        private string sParm1 = string.Empty;
        private string sParm2 = string.Empty;
        private string sParm3 = string.Empty;
        private string sParm4 = string.Empty;
        private string sParm5 = string.Empty;
        private string sParm6 = string.Empty;
        private string sParm7 = string.Empty;
        private string sParm8 = string.Empty;
        private string sParm9 = string.Empty;
        /// <summary>
        /// Today's short date in the current culture. PrintScheduleReports sets it at the start of
        /// each call, and it is appended to every export file name built in that call.
        /// </summary>
        private string sDateTimeFrmt = String.Empty;
        /// <summary>
        /// Positions 13 and 10 of a report spec, converted with Convert.ToBoolean and passed to
        /// GetExportData as the castle and fleet flags.
        /// </summary>
        private bool flagcastlereport;
        private bool bFlgFleetTrans;
        /// <summary>
        /// Fields of the report spec being processed, split on ';'. PrintScheduleReports reads
        /// positions 0 to 14 from it, and a spec with fewer fields throws on the first missing
        /// index.
        /// </summary>
        private string[] sParameters;
        #endregion
        #region Properties
        private int OldBytesToRead
        {
            get
            {
                return lOldBytesToRead;
            }
            set
            {
                lOldBytesToRead = value;
            }
        }
        /// <summary>
        /// Index of the date field in a '/'-split transaction record. CheckHeader sets it to 2 or 5
        /// from the header layout, and FindDateandSequenceNumber reads it for every record.
        /// </summary>
        public int DateIndex
        {
            get
            {
                return iDateIndex;
            }
            set
            {
                iDateIndex = value;
            }
        }
        /// <summary>
        /// Set by FindDateandSequenceNumber in "MMM dd, yyyy" form. ClearTransactionsAfterPoll puts
        /// it into the CLEAR TRANSACTIONS command and sends nothing when it is empty.
        /// </summary>
        public string LastTransDate
        {
            get
            {
                return sLastTransDate;
            }
            set
            {
                sLastTransDate = value;
            }
        }
        /// <summary>
        /// The first '/'-separated field of the last polled record. It goes after SEQUENCE in the
        /// CLEAR TRANSACTIONS command, paired with LastTransDate.
        /// </summary>
        public string LastTransSequenceNumber
        {
            get
            {
                return sLastTransSequenceNumber;
            }
            set
            {
                sLastTransSequenceNumber = value;
            }
        }
        public bool IsPassThroughPortEnabled
        {
            get
            {
                return bIsPassThroughPortEnabled;
            }
            set
            {
                bIsPassThroughPortEnabled = value;
            }
        }
        public bool CalculateMPG
        {
            get
            {
                return bCalculateMPG;
            }
            set
            {
                bCalculateMPG = value;
            }
        }
        /// <summary>
        /// BaudRate, Parity, DataBits, StopBits and PortName are loaded from the connection row.
        /// The Initialize methods create CommPort with SerialPort defaults and do not copy these
        /// values onto it.
        /// </summary>
        public int BaudRate
        {
            get
            {
                return iBaudRate;
            }
            set
            {
                iBaudRate = value;
            }
        }
        public string Parity
        {
            get
            {
                return sParity;
            }
            set
            {
                sParity = value;
            }
        }
        public int DataBits
        {
            get
            {
                return iDataBits;
            }
            set
            {
                iDataBits = value;
            }
        }
        public string StopBits
        {
            get
            {
                return sStopBits;
            }
            set
            {
                sStopBits = value;
            }
        }
        public string PortName
        {
            get
            {
                return sPortName;
            }
            set
            {
                sPortName = value;
            }
        }
        public string PhoneNumber
        {
            get
            {
                return sPhoneNumber;
            }
            set
            {
                sPhoneNumber = value;
            }
        }
        /// <summary>
        /// PreDialString and PostDialString may contain "(n)" groups, which ParseStr turns into
        /// single characters.
        /// </summary>
        public string PreDialString
        {
            get
            {
                return sPreDialString;
            }
            set
            {
                sPreDialString = value;
            }
        }
        public string PostDialString
        {
            get
            {
                return sPostDialString;
            }
            set
            {
                sPostDialString = value;
            }
        }
        public string ModemInitString
        {
            get
            {
                return sModemInitString;
            }
            set
            {
                sModemInitString = value;
            }
        }
        /// <summary>
        /// In the scheduler and connection loaders, Password1 comes from the LoginName column,
        /// Password2 from Password1 and Password3 from Password2. SetPrompt sends them at the
        /// r&gt;, $ and PASSWORD: prompts respectively.
        /// </summary>
        public string Password1
        {
            get
            {
                return sPassword1;
            }
            set
            {
                sPassword1 = value;
            }
        }
        public string Password2
        {
            get
            {
                return sPassword2;
            }
            set
            {
                sPassword2 = value;
            }
        }
        public string Password3
        {
            get
            {
                return sPassword3;
            }
            set
            {
                sPassword3 = value;
            }
        }
        /// <summary>
        /// Host part of the IPAddress column, which holds host and port joined by '/'. IPPortNumber
        /// takes the part after the slash.
        /// </summary>
        public string IPAddress
        {
            get
            {
                return sIPAddress;
            }
            set
            {
                sIPAddress = value;
            }
        }
        public string IPPortNumber
        {
            get
            {
                return sIPPortNumber;
            }
            set
            {
                sIPPortNumber = value;
            }
        }
        /// <summary>
        /// Set while the site's menu mode must be restored. COMFSCMenuEnable runs the SET MENU Y
        /// dialogue only when this is true and leaves it false afterwards.
        /// </summary>
        public bool MenuEnabled
        {
            get
            {
                return bMenuEnabled;
            }
            set
            {
                bMenuEnabled = value;
            }
        }
        public DataTable ATGCommands
        {
            get
            {
                return dtATGCommands;
            }
            set
            {
                dtATGCommands = value;
            }
        }
        /// <summary>
        /// Names the running job. UpdateSchedulerLog checks it for Reprice and "Export Data".
        /// Export sets it to "Export Data" on failure, and UpdateSchedulerLog maps that back to
        /// PrintReports.
        /// </summary>
        public string Process
        {
            get
            {
                return sProcess;
            }
            set
            {
                sProcess = value;
            }
        }
        public string UserName
        {
            get
            {
                return sUserName;
            }
            set
            {
                sUserName = value;
            }
        }
        public bool ImportPollData
        {
            get
            {
                return bImportPollData;
            }
            set
            {
                bImportPollData = value;
            }
        }
        public bool DisableCardUpdate
        {
            get
            {
                return bDisableCardUpdate;
            }
            set
            {
                bDisableCardUpdate = value;
            }
        }
        public bool PollTankGauge
        {
            get
            {
                return bPollTankGauge;
            }
            set
            {
                bPollTankGauge = value;
            }
        }
        /// <summary>
        /// One or more report specs joined by '&amp;', each one a ';'-separated field list that
        /// PrintScheduleReports parses.
        /// </summary>
        public string ReportParameters
        {
            get
            {
                return sReportParameters;
            }
            set
            {
                sReportParameters = value;
            }
        }
        /// <summary>
        /// The zone of a scheduled reprice over TCP/IP, set by the site's own thread; when unset,
        /// SchedulerRequests.sZoneName (the serial path) is used.
        /// </summary>
        public string ZoneName { get; set; }
        public string LinkNext
        {
            get
            {
                return sLinkNext;
            }
            set
            {

                sLinkNext = value;
            }
        }
        /// <summary>
        /// When true, a linked report runs only if IsProcessSuccessful is still true from the
        /// earlier steps.
        /// </summary>
        public bool AfterSuccess
        {
            get
            {
                return sAfterSuccess;
            }
            set
            {
                sAfterSuccess = value;
            }
        }
        public int Retries
        {
            get
            {
                return iRetries;
            }
            set
            {
                iRetries = value;
            }
        }
        public int GaugeType
        {
            get
            {
                return iGaugeType;
            }
            set
            {
                iGaugeType = value;
            }
        }
        /// <summary>
        /// The text "1" makes PrintScheduleReportsIfLinkedToAnother fetch and run the linked report
        /// rows. Any other value does nothing.
        /// </summary>
        public string LinkToAnother
        {
            get
            {
                return sLinkToAnother;
            }
            set
            {
                sLinkToAnother = value;
            }
        }
        public bool UpdateCardAfterPoll
        {
            get
            {
                return bUpdateCardAfterPoll;
            }
            set
            {
                bUpdateCardAfterPoll = value;
            }
        }
        public bool ClearTransAfterPoll
        {
            get
            {
                return bClearTransAfterPoll;
            }
            set
            {
                bClearTransAfterPoll = value;
            }
        }
        public bool IsProcessSuccessful
        {
            get
            {
                return bIsProcessSuccessful;
            }
            set
            {
                bIsProcessSuccessful = value;
            }
        }
        private bool IsLinkedProcessSuccessful
        {
            get
            {
                return bIsLinkedProcessSuccessful;
            }
            set
            {
                bIsLinkedProcessSuccessful = value;
            }
        }
        /// <summary>
        /// The writer that DoTransactions fills with poll XML and that InsertPollTransData() reads.
        /// Replacing it drops anything written so far.
        /// </summary>
        public StringWriter ImportPollDataOnFailed
        {
            get
            {
                return swImportPollData;
            }
            set
            {
                swImportPollData = value;
            }
        }
        public string ConnectionType
        {
            get
            {
                return sConnectionType;
            }
            set
            {
                sConnectionType = value;
            }
        }
        /// <summary>
        /// When true, SendByeCommand does not wait for the site's BYE reply; it builds the "BYE!"
        /// plus CRLF text itself and returns it.
        /// </summary>
        public bool IsSiteGuageComModem
        {
            get
            {
                return bSiteGuageComModem;
            }
            set
            {
                bSiteGuageComModem = value;
            }
        }
        /// <summary>
        /// Serial port used by every send and read helper. It must be open before those helpers
        /// run. ClosePort drops DTR, then closes and disposes it.
        /// </summary>
        public SerialPort CommPort
        {
            get
            {
                return objCommPort;
            }
            set
            {
                objCommPort = value;
            }
        }
        public string SiteID
        {
            get
            {
                return sSiteId;
            }
            set
            {
                sSiteId = value;
            }
        }
        public bool ProcessSuccess
        {
            get
            {
                return bProcessSuccess;
            }
            set
            {
                bProcessSuccess = value;
            }
        }
        public bool SupportsReconcilation
        {
            get
            {
                return bSupportsRec;
            }
            set
            {
                bSupportsRec = value;
            }
        }
        public string GaugePassword
        {
            get
            {
                return sGaugePassword;
            }
            set
            {
                sGaugePassword = value;
            }
        }
        private int LinkedPollID
        {
            get
            {
                return iLinkedPollID;
            }
            set
            {
                iLinkedPollID = value;
            }
        }
        public string PollID
        {
            get
            {
                return sPollID;
            }
            set
            {
                sPollID = value;
            }
        }

        public bool IsPollSuccess
        {
            get
            {
                return bIsPollSuccess;
            }
            set
            {
                bIsPollSuccess = value;
            }
        }
        public bool IsCardUpdateSuccess
        {
            get
            {
                return bIsCardUpdateSuccess;
            }
            set
            {
                bIsCardUpdateSuccess = value;
            }
        }
        public bool IsCardRestoreSuccess
        {
            get
            {
                return bIsCardRestoreSuccess;
            }
            set
            {
                bIsCardRestoreSuccess = value;
            }
        }
        public bool IsCardBackupSuccess
        {
            get
            {
                return bIsCardBackupSuccess;
            }
            set
            {
                bIsCardBackupSuccess = value;
            }
        }
        public bool IsSysBackupSuccess
        {
            get
            {
                return bIsSysBackupSuccess;
            }
            set
            {
                bIsSysBackupSuccess = value;
            }
        }
        public bool IsSysRestoreSuccess
        {
            get
            {
                return bIsSysRestoreSuccess;
            }
            set
            {
                bIsSysRestoreSuccess = value;
            }
        }
        #endregion

        #region Print Report FOR scheduler
        /// <summary>
        /// Runs every report spec in ReportParameters. File formats are written through
        /// GetExportData and Export, Custom specs through CustomExport, and any other spec is
        /// printed by handing a '~'-joined request to PrintHandler.exe. Any failure goes to the
        /// caller, and specs after the failing one do not run.
        /// </summary>
        public void PrintScheduleReports()
        {

            try
            {
                // Captured once per call, so every file written by this call gets the same date
                // suffix.
                sDateTimeFrmt = DateTime.Now.ToShortDateString();
                // MPG recalculation runs before any data is fetched, so the exported rows include
                // its output.
                if (CalculateMPG)
                {
                    CalculateMPGForNewTransactions();
                }
                Char[] charSplit = { '&' };
                // The extra ";0" lands only on the last spec, giving it one more trailing field.
                // The longer text is stored back into ReportParameters.
                ReportParameters = ReportParameters + ";" + "0";

                // An empty ReportParameters becomes ";0", which has too few fields, so reading
                // position 12 throws. PrintScheduleReportsIfLinkedToAnother skips rows whose
                // ReportParameters is empty.
                foreach (string sReportFormats in ReportParameters.Split(charSplit, StringSplitOptions.RemoveEmptyEntries))
                {
                    sParameters = sReportFormats.Split(new Char[] { ';' });
                    if (sParameters[0] != null)
                    {
                        String sExportMode = sParameters[0].ToString();
                        String sCustomName = String.Empty;
                        // A mode written as "Name-Rest" is cut to the part before the first '-',
                        // so "Custom-Fuel" selects the Custom branch. A '-' at position 0 leaves
                        // the mode unchanged.
                        int iPos = sExportMode.IndexOf("-");
                        if (iPos > 0)
                        {
                            sCustomName = sExportMode.Substring(0, iPos);
                            sExportMode = sCustomName.ToString();
                        }
                        // Position 12 names the file layout. Export builds the file name from it,
                        // and TextFormat chooses padding and character clean-up by the text it
                        // contains.
                        sFileName = sParameters[12].ToString();
                       
                        // A Contains-based test: any mode whose text includes one of these words,
                        // or ends with csv, is written to a file instead of being printed.
                        if (sExportMode.Contains("sdf") || sExportMode.EndsWith("csv") || sExportMode.Contains("txt")
                        || sExportMode.Contains("Xml") || sExportMode.Contains("Excel") || sExportMode.Contains("CSVFileForCastle") || sExportMode.Contains("XLSFileForCastle")
                        || sExportMode.Contains("CSVFile"))
                        {
                            // Any value containing "All" is normalised to exactly "All" before it
                            // is sent to the stored procedure.
                            if (sParameters[0].ToString().Contains("All")) { sParameters[0] = "All"; }
                            if (sParameters[1].ToString().Contains("All")) { sParameters[1] = "All"; }
                            flagcastlereport = Convert.ToBoolean(sParameters[13]);
                            bFlgFleetTrans = Convert.ToBoolean(sParameters[10]);
                            // Positions 1 to 9 become site, account, export status, network,
                            // manual, export-all, start date, end date and group. Position 11 is
                            // the login name and 12 the file type. The column list is empty for
                            // standard files.
                            dsExport = GetExportData(sParameters[1].ToString(), sParameters[2].ToString(), sParameters[3].ToString(),
                                        sParameters[4].ToString(), sParameters[5].ToString(), sParameters[6].ToString(),
                                        sParameters[7].ToString(), sParameters[8].ToString(), sParameters[9].ToString(), bFlgFleetTrans, sParameters[11].ToString(), sParameters[12].ToString(), flagcastlereport, "");
                            Export(sExportMode);
                        }
                        else if (sExportMode.Contains("Custom"))
                        {
                            flagcastlereport = Convert.ToBoolean(sParameters[13]);
                            bFlgFleetTrans = Convert.ToBoolean(sParameters[10]);
                            dsExport = GetExportData(sParameters[1].ToString(), sParameters[2].ToString(), sParameters[3].ToString(),
                                            sParameters[4].ToString(), sParameters[5].ToString(), sParameters[6].ToString(),
                                            sParameters[7].ToString(), sParameters[8].ToString(), sParameters[9].ToString(), bFlgFleetTrans, sParameters[11].ToString(), sParameters[12].ToString(), flagcastlereport, sParameters[14].ToString());
                            // The custom report name is the text after the first '-' of position
                            // 0, so a mode without '-' makes ReportName[1] throw. Position 12
                            // chooses EXCEL, XML, TEXT or CSV output.
                            string[] ReportName = (sParameters[0]).Split(new Char[] {'-'});
                            CustomExport(sFileName,ReportName[1].ToString());
                        }
                        else
                        {
                            // Position 10 is "S" for a fixed date range held in positions 8 and 9.
                            // Otherwise it is 'R' plus a relative-range code: "R1" becomes "1",
                            // which gives yesterday from 00:00:00 to 23:59:59.
                            string[] DateValues = new string[]{};
                            if(sParameters[10].ToString() != "S")
                            {
                                string sTemp=sParameters[10];
                                DateValues = CalCulateRelativeDate(sTemp.Replace("R","").TrimEnd()).Split(new Char[]{';'});
                            }
                            string TempString = string.Empty;
                            if (sParameters[10].ToString() == "S")
                            {
                                // Eleven '~'-separated values ending in "1". The same string is
                                // saved to PrintReportRequest and passed as the handler's command
                                // line.
                                TempString = sParameters[0] + "~" + sParameters[1] + "~" + sParameters[2] + "~" + sParameters[3] +
                                              "~" + sParameters[4] + "~" + sParameters[5] + "~" + sParameters[6] + "~" + sParameters[7] +
                                              "~" + sParameters[8] + "~" + sParameters[9] + "~1";
                            }
                            else
                            {
                                // Relative ranges replace positions 8 and 9 with the computed
                                // start and end, each a short date with a time appended.
                                TempString = sParameters[0] + "~" + sParameters[1] + "~" + sParameters[2] + "~" + sParameters[3] +
                                              "~" + sParameters[4] + "~" + sParameters[5] + "~" + sParameters[6] + "~" + sParameters[7] +
                                              "~" + DateValues[0] + "~" + DateValues [1] + "~1";
                            }
                            // The database row is updated before the handler process is launched.
                            UpdatePrintRequestToDB(TempString);
                            string executablePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                            System.Diagnostics.Process CrystalReportProcess = new System.Diagnostics.Process();                           
                            // Joined with the system's separator: under Mono a path joined with '\' starts
                            // the handler with the wrong folder for its assemblies.
                            CrystalReportProcess.StartInfo.FileName = System.IO.Path.Combine(executablePath, "PrintHandler.exe");
                            CrystalReportProcess.StartInfo.Arguments = TempString;                            
                            // Start and WaitForExit block this thread until the handler ends. Only
                            // a non-zero exit code counts as a failure.
                            CrystalReportProcess.Start();
                            CrystalReportProcess.WaitForExit();
                            int i = CrystalReportProcess.ExitCode;
                            if (i != 0)
                            {
                                throw new Exception("Report not able to print");
                            }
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
        /// Stores the request text in IsPrintReportRequest. The UPDATE has no WHERE clause, so
        /// every row of PrintReportRequest receives it. Fill is used only to run the command; no
        /// rows come back.
        /// </summary>
        private void UpdatePrintRequestToDB(string stemp)
        {
            try
            {
                DataSet dt = new DataSet();
                dt.Tables.Clear();
                SqlDataAdapter da = new SqlDataAdapter("Update PrintReportRequest set IsPrintReportRequest=@PrintRequest", Connections._ConnString);
                da.SelectCommand.Parameters.AddWithValue("@PrintRequest", (object)stemp ?? string.Empty);
                da.Fill(dt);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Turns a relative-range code into "start;end", each a culture-dependent short date
        /// followed by 00:00:00 or 23:59:59. Codes that end today leave returnstring empty until
        /// the final line fills it. An unknown code gives an empty start followed by today at
        /// 23:59:59.
        /// </summary>
        private string CalCulateRelativeDate(string sIndex)
        {
            string tempDate = String.Empty;
            string returnstring = String.Empty;
            DateTime dt;
            try
            {
                //Declare variable and calculate leap year or not
                tempDate = String.Empty;
                returnstring = String.Empty;
                dt = DateTime.Now;
                int month = dt.Month;
                // Any year divisible by 4 is treated as a leap year here.
                bool isLeapyear = dt.Year % 4 == 0 ? true : false;
                //Check for the Relative dates and calculate date range
                switch (sIndex)
                {
                    //Today
                    case "0":
                        tempDate = dt.Date.ToShortDateString() + " 00:00:00";
                        break;
                    //Yesterday
                    case "1":
                        tempDate = Convert.ToString(dt.AddDays(-1).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // Last 2 Days //(Current Date - 2 Days) - (Current Date-1 Day)
                    case "2":
                        tempDate = Convert.ToString(dt.AddDays(-2).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // Last 3 Days //(Current Date-3 Days) - (Current Date-1 Day)
                    case "3":
                        tempDate = Convert.ToString(dt.AddDays(-3).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // Last 4 Days //(Current Date-4 Days) - (Current Date-1 Day)
                    case "4":
                        tempDate = Convert.ToString(dt.AddDays(-4).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // Last 5 Days //(Current Date-5 Days) - (Current Date-1 Day)
                    case "5":
                        tempDate = Convert.ToString(dt.AddDays(-5).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // Last 6 Days //(Current Date-6 Days) - (Current Date-1 Day)
                    case "6":
                        tempDate = Convert.ToString(dt.AddDays(-6).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-1).ToShortDateString()) + " 23:59:59";
                        break;
                    // Current Week To Date
                    case "7":
                        // FindDayOfWeek gives Sunday as 1 through Saturday as 7, so going back one
                        // day less than that value lands on the latest Sunday. On a Wednesday (4)
                        // the start is three days back.
                        tempDate = Convert.ToString(dt.AddDays(-(FindDayOfWeek() - 1)).ToShortDateString()) + " 00:00:00";
						break;

                    // Last Week
                    case "8":
                        // Previous Sunday-to-Saturday week. On a Wednesday (4) the start is 10
                        // days back, which is last week's Sunday, and the end is 4 days back,
                        // which is last Saturday.
                        tempDate = Convert.ToString(dt.AddDays(-(FindDayOfWeek() + 6)).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-(FindDayOfWeek())).ToShortDateString()) + " 23:59:59";
                        break;
                    // Last 2 Weeks
                    case "9":
                        // Same end as case 8, with the start 7 or 14 days earlier, to cover two or
                        // three whole weeks.
                        tempDate = Convert.ToString(dt.AddDays(-(FindDayOfWeek() + 13)).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-(FindDayOfWeek())).ToShortDateString()) + " 23:59:59";
                        break;
                    // Last 3 Weeks
                    case "10":
                        tempDate = Convert.ToString(dt.AddDays(-(FindDayOfWeek() + 20)).ToShortDateString()) + " 00:00:00";
                        returnstring = Convert.ToString(dt.AddDays(-(FindDayOfWeek())).ToShortDateString()) + " 23:59:59";
                        break;
                    // Month to Date // (1St Of Month)-(Current Date)
                    case "11":
                        // Going back Day - 1 days gives the 1st of the current month. The end is
                        // filled in later as today.
                        tempDate = Convert.ToString(dt.AddDays(-dt.Day + 1).ToShortDateString()) + " 00:00:00";
                        break;
                    //  Last Month
                    case "12":
                        {
                            // Going back Day plus (length of last month minus one) lands on the
                            // 1st of last month. On May 10, going back 10 + 29 days reaches April
                            // 1, because April has 30 days.
                            if (month == 5 || month == 7 || month == 10 || month == 12)
                            {
                                tempDate = Convert.ToString(dt.AddDays(-dt.Day - 29).ToShortDateString()) + " 00:00:00";
                            }
                            else
                            {
                                if (month == 3)
                                {
                                    if (isLeapyear)
                                    {
                                        tempDate = Convert.ToString(dt.AddDays(-dt.Day - 28).ToShortDateString()) + " 00:00:00";
                                    }
                                    else
                                    {
                                        tempDate = Convert.ToString(dt.AddDays(-dt.Day - 27).ToShortDateString()) + " 00:00:00";
                                    }
                                }
                                else if (month == 1 || month == 2 || month == 8 || month == 4 || month == 6 || month == 9 || month == 11)
                                {
                                    tempDate = Convert.ToString(dt.AddDays(-dt.Day - 30).ToShortDateString()) + " 00:00:00";
                                }
                            }
                            // Going back Day days gives the last day of the previous month, for
                            // example April 30 from May 10.
                            returnstring = Convert.ToString(dt.AddDays(-dt.Day).ToShortDateString()) + " 23:59:59";
                            break;
                        }
                    // Last 2 Months
                    case "13":
                        {
                            // Going back Day plus (the two previous months' lengths minus one)
                            // lands on the 1st of the month two back. On January 10, 10 + 60 days
                            // back reaches November 1, since December 31 plus November 30 is 61
                            // days.
                            if (month == 1 || month == 8 || month == 6 || month == 11 || month == 12 || month == 7 || month == 5 || month == 10)
                            {
                                tempDate = Convert.ToString(dt.AddDays(-dt.Day - 60).ToShortDateString()) + " 00:00:00";
                            }
                            else
                            {
                                if (month == 4)
                                {
                                    if (isLeapyear)
                                    {
                                        tempDate = Convert.ToString(dt.AddDays(-dt.Day - 59).ToShortDateString()) + " 00:00:00";
                                    }
                                    else
                                    {
                                        tempDate = Convert.ToString(dt.AddDays(-dt.Day - 58).ToShortDateString()) + " 00:00:00";
                                    }
                                }
                                else if (month == 9 || month == 2)
                                {
                                    tempDate = Convert.ToString(dt.AddDays(-dt.Day - 61).ToShortDateString()) + " 00:00:00";
                                }
                                else if (month == 3)
                                {
                                    tempDate = Convert.ToString(dt.AddDays(-dt.Day - 58).ToShortDateString()) + " 00:00:00";
                                }
                            }
                            returnstring = Convert.ToString(dt.AddDays(-dt.Day).ToShortDateString()) + " 23:59:59";
                            break;
                        }
                    // Last 3 Months
                    case "14":
                        {
                            if (month == 1 || month == 8 || month == 10 || month == 6 || month == 4 || month == 11)
                            {
                                // Two months back first, then Day plus (that earlier month's
                                // length minus one). On April 10: February 10 minus 40 days is
                                // January 1, so the range runs from January 1 to March 31.
                                tempDate = Convert.ToString(dt.AddMonths(-2).AddDays(-dt.Day - 30).ToShortDateString()) + " 00:00:00";
                            }
                            else
                            {
                                if (month == 9 || month == 2 || month == 7 || month == 12)
                                {
                                    tempDate = Convert.ToString(dt.AddMonths(-2).AddDays(-dt.Day - 29).ToShortDateString()) + " 00:00:00";
                                }
                                else if (month == 3)
                                {
                                    tempDate = Convert.ToString(dt.AddMonths(-2).AddDays(-dt.Day - 30).ToShortDateString()) + " 00:00:00";
                                }
                                else if (month == 5)
                                {
                                    if (isLeapyear)
                                    {
                                        tempDate = Convert.ToString(dt.AddMonths(-2).AddDays(-dt.Day - 28).ToShortDateString()) + " 00:00:00";
                                    }
                                    else
                                    {
                                        tempDate = Convert.ToString(dt.AddMonths(-2).AddDays(-dt.Day - 27).ToShortDateString()) + " 00:00:00";
                                    }
                                }
                            }
                            returnstring = Convert.ToString(dt.AddDays(-dt.Day).ToShortDateString()) + " 23:59:59";
                            break;
                        }
                    // Quarter to Date
                    case "15":
                        {
                            // The previous quarter: from the 1st of its first month to the last day of its third.
                            tempDate = Convert.ToString(dt.AddDays(-dt.Day + 1).AddMonths(-FindQuarterOfYear()).ToShortDateString()) + " 00:00:00";
                            // For any day in May, FindQuarterOfYear gives 4. The start is May 1
                            // minus 4 months, January 1. The end is May 1 minus 1 month, minus 1
                            // day, which is March 31.
                            returnstring = Convert.ToString(dt.AddDays(-dt.Day + 1).AddMonths(-FindQuarterOfYear() + 3).AddDays(-1).ToShortDateString()) + " 23:59:59";
                            break;
                        }
                    // Year to Date
                    case "16":
                        {
                            // Going back Month - 1 months and Day - 1 days gives January 1 of the
                            // current year.
                            tempDate = Convert.ToString((dt.AddMonths(-dt.Month + 1)).AddDays(-dt.Day + 1).ToShortDateString()) + " 00:00:00";
                            break;
                        }
                    // Last Year
                    case "17":
                        {
                            tempDate = Convert.ToString((dt.AddYears(-1).AddMonths(-dt.Month + 1)).AddDays(-dt.Day + 1).ToShortDateString()) + " 00:00:00";
                            // Going back DayOfYear days lands on December 31 of the previous year.
                            returnstring = Convert.ToString(dt.AddDays(-dt.DayOfYear).ToShortDateString()) + " 23:59:59";
                            break;
                        }
                    default:
                        break;
                }
                // Codes 0, 7, 11, 16 and any unknown code leave the end empty here, so it becomes
                // today at 23:59:59.
                returnstring = returnstring.Equals(string.Empty) ? dt.ToShortDateString() + " 23:59:59" : returnstring;
            }
            catch
            {
                throw;
            }
            // PrintScheduleReports splits this on ';' and uses index 0 as the start and index 1 as
            // the end.
            return tempDate + ";" + returnstring;
        }
        /// <summary>
        /// Maps DayOfWeek to Sunday 1 through Saturday 7, the numbering that the week ranges in
        /// CalCulateRelativeDate are built on.
        /// </summary>
        private int FindDayOfWeek()
        {
            int ReturnResult = 0, i;
            DateTime dt;
            try
            {
                ReturnResult = 0;
                dt = DateTime.Now;
                switch (dt.DayOfWeek)
                {
                    case DayOfWeek.Friday:
                        {
                            ReturnResult = 6;
                            break;
                        }
                    case DayOfWeek.Monday:
                        {
                            ReturnResult = 2;
                            break;
                        }
                    case DayOfWeek.Saturday:
                        {
                            ReturnResult = 7;
                            break;
                        }
                    case DayOfWeek.Sunday:
                        {
                            ReturnResult = 1;
                            break;
                        }
                    case DayOfWeek.Thursday:
                        {
                            ReturnResult = 5;
                            break;
                        }
                    case DayOfWeek.Tuesday:
                        {
                            ReturnResult = 3;
                            break;
                        }
                    case DayOfWeek.Wednesday:
                        {
                            ReturnResult = 4;
                            break;
                        }
                }
                i = ReturnResult;
            }
            catch
            {
                throw;
            }
            return i;
        }
        /// <summary>
        /// Returns how many months before the 1st of the current month the previous quarter starts.
        /// A month%3 of 1, 2 or 0 gives 3, 4 or 5, so both April and June go back to January 1.
        /// </summary>
        private int FindQuarterOfYear()
        {
            int Month;
            int i = 0;
            int ReturnVal;
            try
            {
                Month = System.DateTime.Now.Month;
                switch (Month % 3)
                {
                    case 1:
                        {
                            i = 3;
                            break;
                        }
                    case 2:
                        {
                            i = 4;
                            break;
                        }
                    case 0:
                        {
                            i = 5;
                            break;
                        }
                }
                ReturnVal = i;
            }
            catch
            {
                throw;
            }
            return ReturnVal;
        }
        /// <summary>
        /// Writes dsExport.Tables[0] as fixed text, one line per row, with the fields joined
        /// without any separator. The file is .sdf when the layout name contains "ASCII SDF" and
        /// .txt otherwise. The layout name in sFileName chooses the padding and the character
        /// clean-up.
        /// </summary>
        public void TextFormat()
        {
            try
            {               
                StringBuilder ImportStringText = new StringBuilder();
                //for rows
                for (int i = 0; i <= dsExport.Tables[0].Rows.Count - 1; i++)
                {
                    //for columns
                    for (int j = 0; j <= dsExport.Tables[0].Columns.Count - 1; j++)
                    {
                        // K3000/FSC layouts left-pad the last column with zeros to three
                        // characters: "" becomes "000", "7" becomes "007" and "42" becomes "042".
                        // Longer values are written unchanged.
                        if (sFileName != null && sFileName.Contains("K3000/FSC"))
                        {
                            if (j == dsExport.Tables[0].Columns.Count - 1)
                            {
                                if (dsExport.Tables[0].Rows[i][j].ToString().Length == 0)
                                {
                                    ImportStringText.Append("000");
                                }
                                if (dsExport.Tables[0].Rows[i][j].ToString().Length == 1)
                                {
                                    ImportStringText.Append("00");
                                }
                                if (dsExport.Tables[0].Rows[i][j].ToString().Length == 2)
                                {
                                    ImportStringText.Append("0");
                                }
                            }

                            ImportStringText.Append(dsExport.Tables[0].Rows[i][j].ToString());
                            // For every column except DrvrName, every '.' is removed from the
                            // whole text built so far, not only from the current value.
                            if (!(dsExport.Tables[0].Columns[j].ColumnName == "DrvrName"))
                            {
                                ImportStringText.Replace(".", "");
                                ImportStringText.Replace(".", "");
                            }
                        }
                        else
                        {
                            // In other layouts, ':' and '.' inside name and account columns become
                            // ';', so those values keep their separators through the later removal
                            // of '.' and ':'.
                            if (dsExport.Tables[0].Columns[j].ColumnName == "DrvrName" || dsExport.Tables[0].Columns[j].ColumnName == "VehcName" || dsExport.Tables[0].Columns[j].ColumnName == "AcctName" || dsExport.Tables[0].Columns[j].ColumnName == "AcctNum")
                            {
                                ImportStringText.Append(Convert.ToString(dsExport.Tables[0].Rows[i][j].ToString().Replace(":", ";").Replace('.', ';')));
                            }
                            else
                            {
                                ImportStringText.Append(dsExport.Tables[0].Rows[i][j].ToString());
                            }
                        }
                    }
                    // Every row ends with CRLF, including the last one.
                    ImportStringText.Append(sCrLf);
                }               

                // To remove ":" and "." characters                
                if (sFileName != null && !sFileName.Contains("K3000/M4 Fleet Maint"))
                {
                    if (sFileName.Contains("ASCII SDF") || sFileName.Contains("Extended ASCII SDF") || sFileName.Contains("K3000/FSC"))
                    {
                        ImportStringText.Replace("Reciepttrue", "1");
                        ImportStringText.Replace("Recieptfalse", "0");
                        ImportStringText.Replace("Manualtrue", "1");
                        ImportStringText.Replace("Manualfalse", "");
                        ImportStringText.Replace("IsFalse", "0");
                        ImportStringText.Replace("IsTrue", "1");
                    }
                    else
                    {
                        ImportStringText.Replace(".", "");
                        ImportStringText.Replace(":", "");
                    }
                }
                // "Extended ASCII SDF" also contains "ASCII SDF", so both SDF layouts get the .sdf
                // extension.
                if (sFileName != null && sFileName.Contains("ASCII SDF"))
                {
                    System.IO.File.WriteAllText(sExpFilePath + @"/" + sExpRptFileName + ".sdf", ImportStringText.ToString());
                }
                else
                {
                    System.IO.File.WriteAllText(sExpFilePath + @"/" + sExpRptFileName + ".txt", ImportStringText.ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Fetches export rows from stp_GetDataToExport. Dates travel as varchar text in whatever
        /// form the report spec holds. ColumnName carries the custom column list and is empty for
        /// standard files.
        /// </summary>
        public DataSet GetExportData(string siteId, string acctNum, string exportStatus, string nwTrans, string manTrans, string exportAll, string startDate, string endDate,string sGroupId, bool bFlagasFleetTrans, string suserName, string sType, bool bCastleReport, string ColumnName )
        {
            try
            {
                SqlParameter[] param = new SqlParameter[14];
                param[0] = new SqlParameter("@vSiteId", SqlDbType.NVarChar); param[0].Value = siteId;
                param[1] = new SqlParameter("@vAccountNumber", SqlDbType.VarChar); param[1].Value = acctNum;
                param[2] = new SqlParameter("@vExportStatus", SqlDbType.VarChar); param[2].Value = exportStatus;
                param[3] = new SqlParameter("@vNetworkTrans", SqlDbType.VarChar); param[3].Value = nwTrans;
                param[4] = new SqlParameter("@vManualEntry", SqlDbType.VarChar); param[4].Value = manTrans;
                param[5] = new SqlParameter("@bExportAll", SqlDbType.VarChar); param[5].Value = exportAll;
                param[6] = new SqlParameter("@dStartDate", SqlDbType.VarChar); param[6].Value = startDate;
                param[7] = new SqlParameter("@dEndDate", SqlDbType.VarChar); param[7].Value = endDate;
                param[8] = new SqlParameter("@vGroupId",sGroupId);
                param[9] = new SqlParameter("@bFlagasFleetTrans", bFlagasFleetTrans);
                param[10] = new SqlParameter("@vLoginName", SqlDbType.VarChar); param[10].Value = suserName;
                param[11] = new SqlParameter("@vFileType", SqlDbType.VarChar); param[11].Value = sType;
                param[12] = new SqlParameter("@bCastleReport", bCastleReport);
                param[13] = new SqlParameter("@bColumnName", SqlDbType.VarChar); param[13].Value = ColumnName;
                return SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetDataToExport", param);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Writes dsExport.Tables[0] for a Custom spec in the format named by FileName. Any value
        /// other than EXCEL, XML, TEXT or CSV writes nothing.
        /// </summary>
        private void CustomExport(string FileName,string CustomName)
        {            
            Random rd = new Random();
            // The file name is the custom name plus today's date, with '/', '-' and ':' made
            // file-safe. "Fuel/Daily" with a date text of 5/10/YYYY becomes
            // "Fuel_Daily_5_10_YYYY".
            sExpRptFileName = CustomName.Replace("/", "_");
            sExpRptFileName = sExpRptFileName + "_" + sDateTimeFrmt;
            sExpRptFileName = sExpRptFileName.Replace("-", "_");
            sExpRptFileName = sExpRptFileName.Replace(":", ".");
            sExpRptFileName = sExpRptFileName.Replace("/", "_");
            CreateDirectory(sExpFilePath + @"/");
            // Format names are compared exactly, in capitals.
            if (FileName == "EXCEL")
            {
                DataTable dtTemp = new DataTable();
                dtTemp = dsExport.Tables[0];
                string sHtmlTag = CustomExcelString(dtTemp);
                string sFile = sExpFilePath + @"/" + sExpRptFileName + ".xls";
                System.IO.File.WriteAllText(sFile, sHtmlTag);
            }
            else if (FileName == "XML")
            {
                // Each column becomes an element directly under CUSTOMEXPORT with no per-row
                // wrapper, so rows follow one another as runs of sibling elements. A column name
                // that is not a valid XML name makes XmlWriter throw.
                using (XmlWriter xWriter = XmlWriter.Create(sExpFilePath +@"/"+ sExpRptFileName + ".xml"))
                {
                    xWriter.WriteStartDocument();
                    xWriter.WriteStartElement("CUSTOMEXPORT");
                    foreach (DataRow row in dsExport.Tables[0].Rows)
                    {
                        foreach (DataColumn column in dsExport.Tables[0].Columns)
                        {
                            xWriter.WriteStartElement(column.ColumnName);
                            if (column.ColumnName == "Date")
                            {
                                // Written with the MM/dd/yyyy pattern. In a custom format '/'
                                // stands for the current culture's date separator.
                                xWriter.WriteValue(Convert.ToDateTime(row[column]).ToString("MM/dd/yyyy"));
                            }
                            else
                            {
                                xWriter.WriteValue(row[column].ToString());
                            }
                            xWriter.WriteEndElement();
                        }
                    }
                    xWriter.WriteEndElement();
                    xWriter.WriteEndDocument();
                }
            }
            else if (FileName == "TEXT")
            {
                StringBuilder strbTemp = new StringBuilder();
                for (int i = 0; i <= dsExport.Tables[0].Rows.Count - 1; i++)
                {
                    for (int j = 0; j <= dsExport.Tables[0].Columns.Count - 1; j++)
                    {
                        if (dsExport.Tables[0].Columns[j].ToString() == "Date")
                        {
                            // Each value, including the last, is followed by '/', so a line reads
                            // like "a/b/c/" and then CRLF.
                            strbTemp.Append(Convert.ToDateTime(dsExport.Tables[0].Rows[i][j]).ToString("MM/dd/yyyy") + "/");
                        }
                        else
                        {
                            strbTemp.Append(dsExport.Tables[0].Rows[i][j].ToString() + "/");
                        }

                    }
                    strbTemp.Append(sCrLf);
                }              
                System.IO.File.WriteAllText(sExpFilePath + @"/" + sExpRptFileName + ".txt", strbTemp.ToString());
            }
            else if (FileName == "CSV")
            {
                StringBuilder strbTemp = new StringBuilder();
                foreach (DataRow row in dsExport.Tables[0].Rows)
                {
                    foreach (DataColumn column in dsExport.Tables[0].Columns)
                    {
                        // Date, time and numeric columns are written bare, and every other value
                        // is wrapped in double quotes.
                        if (column.ColumnName == "Date" || column.ColumnName == "Time" || column.ColumnName == "PPG" || column.ColumnName == "Odometer" || column.ColumnName == "DtConv" || column.ColumnName == "Quantity"
                            || column.ColumnName == "Qty"  || column.ColumnName == "MiscKB" || column.ColumnName == "MiscKeyBoard" || column.ColumnName == "Odom" || column.ColumnName == "TransTotal" )
                        {                           
                            if (column.ColumnName == "Date")
                            {
                                // Date becomes yyyyMMdd and Time becomes HH:mm, both read back
                                // through Convert.ToDateTime.
                                strbTemp.Append(Convert.ToDateTime(row[column.ColumnName]).ToString("yyyyMMdd") + ",");                                
                            }
                            else if (column.ColumnName == "Time")
                            {
                                strbTemp.Append(Convert.ToDateTime(row[column.ColumnName]).ToString("HH:mm") + ",");
                            }
                            else
                            {
                                strbTemp.Append(row[column.ColumnName].ToString() + ",");
                            }
                        }
                        else
                        {
                            strbTemp.Append('"' + row[column.ColumnName].ToString() + '"' + ",");
                        }
                    }
                    // For each row these replacements run over the whole text so far, turning the
                    // boolean marker words into 1 or 0; Manualfalse becomes empty.
                    strbTemp.Replace("Reciepttrue", "1");
                    strbTemp.Replace("Recieptfalse", "0");
                    strbTemp.Replace("IsFalse", "0");
                    strbTemp.Replace("IsTrue", "1");
                    strbTemp.Replace("Manualtrue", "1");
                    strbTemp.Replace("Manualfalse", "");
                    // Drops the comma written after the row's last value, before the line break.
                    strbTemp.Remove(strbTemp.ToString().LastIndexOf(','), 1);
                    strbTemp.AppendLine();
                }
                Encoding.ASCII.GetBytes(strbTemp.ToString());
                System.IO.File.WriteAllText(sExpFilePath + @"/" + sExpRptFileName + ".csv", strbTemp.ToString());
            }
        }
        /// <summary>
        /// Builds an HTML table carrying Office namespaces and a worksheet block, so spreadsheet
        /// programs open it as a sheet named after the table. The first row lists the column names,
        /// and each data cell carries an mso-number-format style.
        /// </summary>
        public string CustomExcelString(DataTable dt)
        {
            StringBuilder strHTMLStart = new StringBuilder();
            strHTMLStart.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            strHTMLStart.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
            strHTMLStart.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
            strHTMLStart.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dt.TableName + "</x:Name><x:WorksheetOptions>");
            strHTMLStart.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
            strHTMLStart.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
            strHTMLStart.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
            strHTMLStart.Append("<![endif]--></head><body><table>");
            string strHTMLEnd = "</table></body></html>";

            StringBuilder strColumns = new StringBuilder();
            strColumns.Append("<tr>");
            for (int l = 0; l < dt.Columns.Count; l++)
            {
                strColumns.Append("<td>" + dt.Columns[l].ColumnName + "</td>");
            }
            strColumns.Append("</tr>");
            string sMode = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strColumns.Append("<tr>");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Date cells use Short Date; Time is text (\@) shown as HH:mm; PPG, Qty and
                    // TransTotal show three decimals. Every other column is text, so codes keep
                    // their leading zeros.
                    if (dt.Columns[j].ToString() == "Date")
                    {
                        sMode = "Short Date";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + Convert.ToDateTime(dt.Rows[i][j]).ToString("MM/dd/yyyy") + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "Time")
                    {
                        sMode = "\\@";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + Convert.ToDateTime(dt.Rows[i][j]).ToString("HH:mm") + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "PPG" || dt.Columns[j].ToString() == "Qty"  || dt.Columns[j].ToString() == "TransTotal")
                    {
                        sMode = "0\\.000";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "AcctName" || dt.Columns[j].ToString() == "DrvrName" || dt.Columns[j].ToString() == "VehcName" ||
                        dt.Columns[j].ToString() == "Card1" || dt.Columns[j].ToString() == "Card2" || dt.Columns[j].ToString() == "TransNum" ||
                        dt.Columns[j].ToString() == "SeqNum" || dt.Columns[j].ToString() == "SiteId" || dt.Columns[j].ToString() == "Pump" ||
                        dt.Columns[j].ToString() == "ProdId" || dt.Columns[j].ToString() == "Receipt" || dt.Columns[j].ToString() == "AcctNum" || dt.Columns[j].ToString() == "MiscKB" || dt.Columns[j].ToString() == "ManualEntry" || dt.Columns[j].ToString() == "NetworkTrans")
                    {
                        sMode = "\\@";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else
                    {
                        sMode = "\\@";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + dt.Rows[i][j] + "</td>");
                    }
                }
                strColumns.Append("</tr>");

            }
            string FullHTML = strHTMLStart.ToString() + strColumns.ToString() + strHTMLEnd;
            return FullHTML;
        }
        /// <summary>
        /// Writes dsExport.Tables[0] in the file format named by SelMode. The tests run in order,
        /// so a mode that matches several tests takes the first one.
        /// </summary>
        public void Export(string SelMode)
        {
            try
            {
			    Random rd = new Random();
			    // The name comes from the layout field (position 12) plus today's date, with '/',
			    // '-' and ':' made file-safe. "K3000/FSC" with a date text of 5/10/YYYY gives
			    // "K3000_FSC_5_10_YYYY".
			    sExpRptFileName = sFileName.Replace("/", "_");
			    sExpRptFileName = sExpRptFileName + "_" + sDateTimeFrmt;
				sExpRptFileName = sExpRptFileName.Replace("-", "_");
			    sExpRptFileName = sExpRptFileName.Replace(":", ".");
			    sExpRptFileName = sExpRptFileName.Replace("/", "_");
			    CreateDirectory(sExpFilePath + @"/");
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
                // Cleared so the next export builds a fresh name.
                sExpRptFileName = "";
            }
            catch (Exception)
            {
                // Marks the job for UpdateSchedulerLog, which logs "Export Data" under
                // PrintReports.
                Process = "Export Data";                
                throw;
            }
        }
        /// <summary>
        /// Standard CSV output. Date, price, odometer and quantity-like columns are written as
        /// stored, and all others go in double quotes. For each row the marker words become 1 or 0
        /// and the trailing comma is removed.
        /// </summary>
        private void CreatreCSVFile()
        {
            try
            {
                StringBuilder strbTemp = new StringBuilder();
                foreach (DataRow row in dsExport.Tables[0].Rows)
                {
                    foreach (DataColumn column in dsExport.Tables[0].Columns)
                    {
                        if (column.ColumnName == "Date" || column.ColumnName == "Price" || column.ColumnName == "Odometer" || column.ColumnName == "DtConv" || column.ColumnName == "Quantity"
                            || column.ColumnName == "Qty"  || column.ColumnName == "MiscKeyBoard" || column.ColumnName == "Odom" || column.ColumnName == "TransTotal")
                        {
                            strbTemp.Append(row[column.ColumnName].ToString() + ",");

                        }
                        else
                        {
                            strbTemp.Append('"' + row[column.ColumnName].ToString() + '"' + ",");
                        }
                    }
                    strbTemp.Replace("Reciepttrue", "1");
                    strbTemp.Replace("Recieptfalse", "0");
                    strbTemp.Replace("IsFalse", "0");
                    strbTemp.Replace("IsTrue", "1");
                    strbTemp.Replace("Manualtrue", "1");
                    strbTemp.Replace("Manualfalse", "");
                    strbTemp.Remove(strbTemp.ToString().LastIndexOf(','), 1);
                    strbTemp.AppendLine();
                }
                System.IO.File.WriteAllText(sExpFilePath + @"/" + sExpRptFileName + ".csv", strbTemp.ToString());
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Writes a fixed set of transaction columns as indented UTF-8 XML, with a NewDataset root
        /// and one Table element per row. Every listed column must exist, or the DataRow indexer
        /// throws.
        /// </summary>
        private void CreateXmlReport()
        {
            try
            {
                CreateDirectory(sExpFilePath + @"/");
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                XmlTextWriter Writer = new XmlTextWriter(stream, Encoding.UTF8);
                Writer.Formatting = System.Xml.Formatting.Indented;
                Writer.WriteStartDocument();
                Writer.WriteStartElement("NewDataset");

                for (int i = 0; i < dsExport.Tables[0].Rows.Count; i++)
                {
                    Writer.WriteStartElement("Table");

                    // Single_x002F_Driver is the XmlConvert encoding of the column name
                    // "Single/Driver", because '/' is not allowed in an XML name.
                    Writer.WriteElementString("Single_x002F_Driver", dsExport.Tables[0].Rows[i]["Single/Driver"].ToString()); //T(Driver)
                    Writer.WriteElementString("Vehicle", dsExport.Tables[0].Rows[i]["Vehicle"].ToString()); //TT (VEHC)
                   
                    // Parsed with the current culture and written back as that culture's short
                    // date.
                    DateTime dtDate = DateTime.Parse(dsExport.Tables[0].Rows[i]["Date"].ToString());

                    Writer.WriteElementString("Date", dtDate.ToShortDateString());//TI
                    Writer.WriteElementString("TransTime", dsExport.Tables[0].Rows[i]["TransTime"].ToString());//TI
                    Writer.WriteElementString("TransNum", dsExport.Tables[0].Rows[i]["TransNum"].ToString());//TI
                    Writer.WriteElementString("SeqNum", dsExport.Tables[0].Rows[i]["SeqNum"].ToString());//TI
                    Writer.WriteElementString("SiteId", dsExport.Tables[0].Rows[i]["SiteId"].ToString());//TI
                    Writer.WriteElementString("Pump", dsExport.Tables[0].Rows[i]["Pump"].ToString());//TI
                    Writer.WriteElementString("ProdId", dsExport.Tables[0].Rows[i]["ProdId"].ToString());//TI
                    Writer.WriteElementString("Quantity", dsExport.Tables[0].Rows[i]["Quantity"].ToString());//TI
                    Writer.WriteElementString("Price", dsExport.Tables[0].Rows[i]["Price"].ToString());//TI
                    Writer.WriteElementString("Odom", dsExport.Tables[0].Rows[i]["Odom"].ToString());//TT
                    Writer.WriteElementString("MiscKeyBoard", dsExport.Tables[0].Rows[i]["MiscKeyBoard"].ToString());//TT
                    Writer.WriteElementString("Account", dsExport.Tables[0].Rows[i]["Account"].ToString());//AM
                    Writer.WriteElementString("AcctName", dsExport.Tables[0].Rows[i]["AcctName"].ToString());//AM
                    Writer.WriteElementString("DrvrName", dsExport.Tables[0].Rows[i]["DrvrName"].ToString());//TU (CC)
                    Writer.WriteElementString("VehcName", dsExport.Tables[0].Rows[i]["VehcName"].ToString());//TT


                    Writer.WriteElementString("ConvType", dsExport.Tables[0].Rows[i]["ConvType"].ToString());//TI
                    Writer.WriteElementString("DtConv", dsExport.Tables[0].Rows[i]["DtConv"].ToString());//TI

                    Writer.WriteElementString("RcptPrn", dsExport.Tables[0].Rows[i]["RcptPrn"].ToString());//TI
                    Writer.WriteElementString("Manual", dsExport.Tables[0].Rows[i]["Manual"].ToString());//TT
                    Writer.WriteElementString("NetworkTrans", dsExport.Tables[0].Rows[i]["NetworkTrans"].ToString());//TT
                    Writer.WriteElementString("UMeas", dsExport.Tables[0].Rows[i]["UMeas"].ToString());//TI
                    Writer.WriteElementString("TCode", dsExport.Tables[0].Rows[i]["TCode"].ToString());//TT
                    
                    Writer.WriteEndElement();

                }

                Writer.WriteEndElement();
                Writer.WriteEndDocument();
                Writer.Flush();
                Writer.Close();
                // The document is built in memory and then written in one piece, replacing any
                // file of the same name.
                byte[] bytes = stream.ToArray();

                string extension = "xml";
                System.IO.FileStream FS = new System.IO.FileStream(sExpFilePath + "//" + sExpRptFileName + "." + extension, System.IO.FileMode.Create);
                FS.Write(bytes, 0, Convert.ToInt32(bytes.Length));
                FS.Close();
            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// Writes a ten-column CSV: a fixed header row, then the data rows after four helper
        /// columns are dropped and a computed Comp. # column is placed at index 4.
        /// </summary>
        private void CreateCSVFileForCastle()
        {
            try
            {
                StringBuilder strbTemp = new StringBuilder();
                // Header titles. The first and fifth are unquoted, matching the unquoted data
                // values at positions 0 and 4.
                strbTemp.Append("Comp. #,");
                strbTemp.Append("\"Month\",");
                strbTemp.Append("\"Date of trans\",");
                strbTemp.Append("\"Unit#\",");
                strbTemp.Append("Comp. #,");
                strbTemp.Append("\"Fuel Site\",");
                strbTemp.Append("\"Product\",");
                strbTemp.Append("\"Product description\",");
                strbTemp.Append("\"Quantity\",");
                strbTemp.Append("\"Units\",");
                // Drops the header's trailing comma before the line break.
                strbTemp.Remove(strbTemp.ToString().LastIndexOf(','), 1);
                strbTemp.AppendLine();
                // Columns.Remove throws if any of these columns is missing from the procedure's
                // result.
                dsExport.Tables[0].Columns.Remove("sno");
                dsExport.Tables[0].Columns.Remove("compName");
                dsExport.Tables[0].Columns.Remove("FuelSiteName");
                dsExport.Tables[0].Columns.Remove("tempSiteId");
                // The expression column repeats compValue's value. SetOrdinal moves it to index 4
                // and shifts the later columns right.
                DataColumn dcCompanyNo = new DataColumn("Comp. #");
                dcCompanyNo.Expression = "compValue";
                dsExport.Tables[0].Columns.Add(dcCompanyNo);
                dcCompanyNo.SetOrdinal(4);
                foreach (DataRow row in dsExport.Tables[0].Rows)
                {
                    int i = 0;

                    foreach (object row1 in row.ItemArray)
                    {
                        switch (i)
                        {
                            // Positions 0, 4 and 8 (Comp. #, Comp. # and Quantity in the header)
                            // are written unquoted, after removing Server.sCrLf and trimming.
                            case 0:
                            case 4:
                            case 8:
                                      strbTemp.Append(row1.ToString().Replace(Server.sCrLf, "").Trim());
                                break;
                            default:
                                

                                 // Positions 1 and 2 (Month and Date of trans) are dates. They are
                                 // converted with Convert.ToDateTime first, then retried with the
                                 // invariant culture, and written in quotes as the current
                                 // culture's short date.
                                 if (i == 1 || i == 2)
                                {
                                    string sShortDate = ReadKeyValue("sShortDate");
                                    string tt = string.Empty;
                                    //Handling yyyy-mm-dd is invalid in .NET 1.1 Convert.
                                    //To do this, so that our developed application deployed in any culture base framework..
                                    try
                                    {
                                        tt = Convert.ToDateTime(row1).ToShortDateString();                                        
                                    }
                                    catch (Exception exp)
                                    {
                                        try
                                        {
                                            tt = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", row1), System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
                                        }
                                        catch (Exception exp1)
                                        {
                                            throw;
                                        }
                                    }
                                    string HHHHHH = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                                    string rrr = sShortDate;

                                    DateTime dttt = DateTime.ParseExact(tt, HHHHHH, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);

                                    dttt.ToString(rrr, System.Globalization.CultureInfo.InvariantCulture);

                                    strbTemp.Append("\"" + tt + "\"");

                                }
                                else
                                {
                                   
                                    strbTemp.Append("\"" + row1.ToString().Replace(Server.sCrLf, "").Trim() + "\"");
                                }
                                  
                                break;
                        }
                        // No comma is written after position 9, so each row is laid out as exactly
                        // ten values.
                        strbTemp.Append(i == 9 ? "" : ",");
                        i++;
                    }
                    strbTemp.AppendLine();
                }
                System.IO.File.WriteAllText(sExpFilePath + @"/" + sExpRptFileName + ".csv", strbTemp.ToString()); 
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Applies the same column reshaping as the CSV variant, renames FuelSiteValue to "Fuel
        /// Site", and writes an HTML spreadsheet table to .xls.
        /// </summary>
        private void CreateXLSFileForCastle()
        {
            // Manage columns
            dsExport.Tables[0].Columns.Remove("sno");
            dsExport.Tables[0].Columns.Remove("compName");
            dsExport.Tables[0].Columns.Remove("FuelSiteName");
            dsExport.Tables[0].Columns.Remove("tempSiteId"); 
            dsExport.Tables[0].Columns["FuelSiteValue"].ColumnName = "Fuel Site";
            DataColumn dcCompanyNo = new DataColumn("Comp. #");
            dcCompanyNo.Expression = "compValue";
            dsExport.Tables[0].Columns.Add(dcCompanyNo);
            dcCompanyNo.SetOrdinal(4);
            StringBuilder strHTMLStart = new StringBuilder();
            strHTMLStart.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            strHTMLStart.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
            strHTMLStart.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
            strHTMLStart.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dsExport.Tables[0].TableName + "</x:Name><x:WorksheetOptions>");
            strHTMLStart.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
            strHTMLStart.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
            strHTMLStart.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
            strHTMLStart.Append("<![endif]--></head><body><table>");
            string strHTMLEnd = "</table></body></html>";

            // Set Columns
            StringBuilder strColumns = new StringBuilder();
            string sMode = string.Empty;
            
            strColumns.Append("<tr>");
            foreach (DataColumn column in dsExport.Tables[0].Columns)
            {
                // The header cell for compValue is shown as "Comp. #", the same title as the
                // expression column added above.
                if (column.ColumnName == "compValue")
                {
                    strColumns.Append("<td>Comp. #</td>");
                }
                else
                {
                    strColumns.Append("<td>" + column.ColumnName + "</td>");
                }
            }
            strColumns.Append("</tr>");
            // Set Data to the Table
            foreach (System.Data.DataRow row in dsExport.Tables[0].Rows)
            {

                strColumns.Append("<tr>");

                for (int i = 0; i < dsExport.Tables[0].Columns.Count; i++)
                {
                    // Index 8 (quantity) gets two decimals, indexes 1 and 2 are dates in Short
                    // Date format, and everything else is written without a style.
                    if (i == 8) //Qty                    
                    {
                        sMode = "0\\.00";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + row[i].ToString() + "</td>");                        
                    }
                    else if (i == 1 || i == 2)
                    {
                        sMode = "Short Date";                        
                        if (i == 2) //Date of Trans
                        {
                            string sShortDate = ReadKeyValue("sShortDate");
                            string temp1 = string.Empty;
                            //Handling yyyy-mm-dd is invalid in .NET 1.1 Convert.
                            //To do this, so that our developed application deployed in any culture base framework..
                            try
                            {
                                // The same two-step date parse as the CSV variant: current culture
                                // first, then invariant culture.
                                temp1 = Convert.ToDateTime(row[i]).ToShortDateString();
                            }
                            catch (Exception exp)
                            {
                                try
                                {
                                    temp1 = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", row[i]), System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
                                }
                                catch (Exception exp1)
                                {
                                    throw;
                                }
                            }
                            string HHHHHH = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                            string rrr = sShortDate;

                            DateTime dttt = DateTime.ParseExact(temp1, HHHHHH, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);

                            dttt.ToString(rrr, System.Globalization.CultureInfo.InvariantCulture);
                            strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + temp1 + "</td>");
                        }
                        else
                        {
                            string xx = string.Empty;                            
                            string sShortDate1 = ReadKeyValue("sShortDate");
                            //Handling yyyy-mm-dd is invalid in .NET 1.1 Convert.
                            //To do this, so that our developed application deployed in any culture base framework..
                            try
                            {
                                xx = Convert.ToDateTime(row[i]).ToShortDateString();
                            }
                            catch (Exception exp)
                            {
                                try
                                {
                                    xx = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", row[i]), System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
                                }
                                catch (Exception exp1)
                                {
                                    throw;
                                }
                            }
                            string HHHHHH1 = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                            string rrr1 = sShortDate1;

                            DateTime dttt = DateTime.ParseExact(xx, HHHHHH1, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                            dttt.ToString(rrr1, System.Globalization.CultureInfo.InvariantCulture);
                            strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + xx + "</td>");
                        }
                    }
                    else
                    {
                        strColumns.Append("<td>" + row[i].ToString() + "</td>");                           
                    }
                }
                strColumns.Append("</tr>");
            }
            string FullHTML = strHTMLStart.ToString() + strColumns.ToString() + strHTMLEnd;
            System.IO.File.WriteAllText(sExpFilePath + @"/" + sExpRptFileName + ".xls", FullHTML.ToString());
        }
        /// <summary>
        /// Writes the standard table as spreadsheet HTML to a .xls file under the current export
        /// name.
        /// </summary>
        public void CreateExcelFile()
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = dsExport.Tables[0];
                string sHtmlTag = DataTable2ExcelString(dtTemp);
                string sFile = sExpFilePath + @"/" + sExpRptFileName + ".xls";
                System.IO.File.WriteAllText(sFile, sHtmlTag);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rewrites bare &lt;tr&gt; and &lt;td&gt; tags into spreadsheet XML Row and string
        /// Cell/Data elements. Cells written with a style attribute do not match "&lt;td&gt;" and
        /// are left unchanged.
        /// </summary>
        public static string ConvertHTMLToExcelXML(string strHtml)
        {
            strHtml = strHtml.Replace("<tr>", "<Row ss:AutoFitHeight=\"1\" >\n");
            strHtml = strHtml.Replace("</tr>", "</Row>\n");
            strHtml = strHtml.Replace("<td>", "<Cell><Data ss:Type=\"String\">");
            strHtml = strHtml.Replace("</td>", "</Data></Cell>\n");
            return strHtml;
        }
        /// <summary>
        /// Spreadsheet HTML for the standard layout: a header row of column names, then one row per
        /// record with a number format chosen by column name. TransTime uses Medium Time, Quantity
        /// and Price use three decimals, name and ID columns use text, and everything else uses the
        /// integer format "0".
        /// </summary>
        public string DataTable2ExcelString(DataTable dt)
        {
            StringBuilder strHTMLStart = new StringBuilder();
            strHTMLStart.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            strHTMLStart.Append("xmlns=\"http://www.w3.org/TR/REC-html40\"><head><meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">");
            strHTMLStart.Append("<meta name=ProgId content=Excel.Sheet><meta name=Generator content=\"Microsoft Excel 9\"><!--[if gte mso 9]>");
            strHTMLStart.Append("<xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet><x:Name>" + dt.TableName + "</x:Name><x:WorksheetOptions>");
            strHTMLStart.Append("<x:Selected/><x:ProtectContents>False</x:ProtectContents><x:ProtectObjects>False</x:ProtectObjects>");
            strHTMLStart.Append("<x:ProtectScenarios>False</x:ProtectScenarios></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets>");
            strHTMLStart.Append("<x:ProtectStructure>False</x:ProtectStructure><x:ProtectWindows>False</x:ProtectWindows></x:ExcelWorkbook></xml>");
            strHTMLStart.Append("<![endif]--></head><body><table>");
            string strHTMLEnd = "</table></body></html>";

            StringBuilder strColumns = new StringBuilder();
            strColumns.Append("<tr>");
            for (int l = 0; l < dt.Columns.Count; l++)
            {
                strColumns.Append("<td>" + dt.Columns[l].ColumnName + "</td>");
            }

            string sMode = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strColumns.Append("<tr>");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Date cells show the value as the current culture's short date.
                    if (dt.Columns[j].ToString() == "Date")
                    {
                        string sShortDate1 = ReadKeyValue("sShortDate");
                        string temp1 = Convert.ToDateTime(dt.Rows[i][j]).ToShortDateString();
                        string HHHHHH1 = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        string rrr1 = sShortDate1;
                        DateTime dttt = DateTime.ParseExact(temp1, HHHHHH1, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                        dttt.ToString(rrr1, System.Globalization.CultureInfo.InvariantCulture);
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + Convert.ToDateTime(dt.Rows[i][j]).ToShortDateString() + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "TransTime")
                    {                        
                        sMode = "Medium Time";                     
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "Quantity" || dt.Columns[j].ToString() == "Price")
                    {
                        sMode = "0\\.000";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else if (dt.Columns[j].ToString() == "AcctName" || dt.Columns[j].ToString() == "DrvrName" || dt.Columns[j].ToString() == "VehcName" ||
                        dt.Columns[j].ToString() == "Single/Driver" || dt.Columns[j].ToString() == "Vehicle" || dt.Columns[j].ToString() == "TransNum" ||
                        dt.Columns[j].ToString() == "SeqNum" || dt.Columns[j].ToString() == "SiteId" || dt.Columns[j].ToString() == "Pump" ||
                        dt.Columns[j].ToString() == "ProdId" || dt.Columns[j].ToString() == "RcptPrn" || dt.Columns[j].ToString() == "Account" || dt.Columns[j].ToString() == "MiscKeyBoard" || dt.Columns[j].ToString() == "Manual")
                    {
                        sMode = "\\@";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + dt.Rows[i][j] + "</td>");
                    }
                    else
                    {
                        sMode = "0";
                        strColumns.Append("<td style='mso-number-format:" + sMode + "'>" + dt.Rows[i][j] + "</td>");
                    }
                }
                strColumns.Append("</tr>");
            }
            string FullHTML = strHTMLStart.ToString() + strColumns.ToString() + strHTMLEnd;
            return FullHTML;
        }
        /// <summary>
        /// Reads a value under the current user's Control Panel\International registry key, where
        /// sShortDate holds the user's short date pattern. Returns empty when the key is absent.
        /// </summary>
        public string ReadKeyValue(string sKeyName)
        {
            Microsoft.Win32.RegistryKey rgkCurrentUserSubKey = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey rgkInternational = rgkCurrentUserSubKey.OpenSubKey("Control Panel\\International");
            if (rgkInternational != null)
            {
                return rgkInternational.GetValue(sKeyName).ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// Creates the export folder sExpFilePath when it does not exist. DirectoryInfo.Create also
        /// creates any missing parent folders.
        /// </summary>
        public void CreateDirectory(String sDir)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(sExpFilePath + @"/");
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Print Report FOR scheduler

        #region ATGScheduler
        /// <summary>
        /// Runs the report steps linked to PollID after a scheduled job. When bFSCorATG is true it
        /// reads FSC links, otherwise ATG links, and the same flag picks the "FSC" or "ATG" type
        /// used in the log.
        /// </summary>
        public void PrintScheduleReportsIfLinkedToAnother(Boolean bFSCorATG)
        {
            try
            {
                if (LinkToAnother.Equals("1"))
                {
                    DataTable dt = new DataTable();
                    // PollID must hold a whole number, or Convert.ToInt32 throws before the query
                    // runs.
                    SqlParameter sqlParam = new SqlParameter("@iPollID", Convert.ToInt32(PollID));
                    string sqlProcName = (bFSCorATG == true) ? "stp_GetLinkedReportEvents" : "stp_GetATGLinkedReportEvents";
                    dt = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, sqlProcName, new SqlParameter[] { sqlParam }).Tables[0];
                    string sProcessType = (bFSCorATG == true) ? "FSC" : "ATG";

                    if (dt.Rows.Count > 0)
                    {
                        // The first returned row is skipped, and only the rows after it are run.
                        dt.Rows.RemoveAt(0);
                        foreach (DataRow drLinkedPrintReport in dt.Rows)
                        {
                            // Overwrites PollID, Process, ReportParameters, LinkNext, AfterSuccess
                            // and CalculateMPG on this instance, so after the loop they hold the
                            // last row's values.
                            InitializeLinkedPrintReportProperty(drLinkedPrintReport);
                            if (!ReportParameters.Equals(String.Empty))
                            {
                                try
                                {
                                    // Rows with AfterSuccess run only while the chain is still
                                    // successful. Once one report fails, IsProcessSuccessful stays
                                    // false, and later AfterSuccess rows are skipped but still
                                    // logged as failed. Rows without AfterSuccess always run and
                                    // set the flag back to true.
                                    if ((AfterSuccess) && IsProcessSuccessful)
                                    {
                                        PrintScheduleReports();
                                        IsProcessSuccessful = true;
                                    }
                                    else if (!AfterSuccess)
                                    {
                                        PrintScheduleReports();
                                        IsProcessSuccessful = true;
                                    }
                                    // Logged after every row, whether or not it ran, using
                                    // IsProcessSuccessful as this row or earlier rows left it.
                                    UpdateSchedulerPrintReportLog(sProcessType);
                                }
                                catch (Exception exc)
                                {
                                    // A failing report is logged and the loop moves on; the
                                    // exception does not reach the caller.
                                    IsProcessSuccessful = false;
                                    UpdateSchedulerPrintReportLog(sProcessType);                                    
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion ATG

        #region Export Linked Reports
        /// <summary>
        /// Prints a Crystal report. It loads ReportFileName from RptFilePath, points every table at
        /// the configured database, sets parameters by ReportType, exports to a fixed PDF file and
        /// sends that file to the configured printer through an external reader.
        /// </summary>
        public void PrintReportsForScheduler(string ReportFileName, string StartingNo, string EndingNo, string Month, string Year,
                                            string ReportType, string Sno, string ModuleName, string StartDate, string EndDate)
        {
            ReportDocument cryRpt = new ReportDocument();
            try
            {
                // The configuration value is passed through Decrypt and the result is split on
                // ';'. The first four parts must be server, database, user and password, in that
                // order, each written as name=value.
                string connStr = PhoenixNextGen.CommonServices.CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"].ToString());
                string rptFilePath = ConfigurationManager.AppSettings["RptFilePath"].ToString();              
                AssignProceduresParm(ModuleName);
                //initializing Crystal report variables
                String[] data = connStr.Split(';');
                //server name
                string servername = data[0];
                // Keeps the text after the first '=', so "Data Source=SRV" gives "SRV".
                servername = servername.Substring(servername.IndexOf('=') + 1);
                string serverDBname = String.Empty;

                //datebase name
                serverDBname = (data[1]);
                serverDBname = serverDBname.Substring(serverDBname.IndexOf('=') + 1);

                // use id
                string serverUserId = (data[2]);
                serverUserId = serverUserId.Substring(serverUserId.IndexOf('=') + 1);

                //password
                string serverPassword = (data[3]);
                serverPassword = serverPassword.Substring(serverPassword.IndexOf('=') + 1);
                //initalizing connection information
                ConnectionInfo connectionInfo = new ConnectionInfo();
                TableLogOnInfos tableLogOnInfos = new TableLogOnInfos();
                // server Name and database Name 
                connectionInfo.ServerName = servername;
                connectionInfo.DatabaseName = serverDBname;
                connectionInfo.UserID = serverUserId;
                connectionInfo.Password = serverPassword;

                // RptFilePath must end with a path separator, because the file name is appended to
                // it directly.
                string preRptFile = rptFilePath + ReportFileName;
                cryRpt.Load(preRptFile);

                //Adding Table to collections...
                foreach (CrystalDecisions.CrystalReports.Engine.Table tbl in cryRpt.Database.Tables)
                {
                    TableLogOnInfo infoTable = new TableLogOnInfo();
                    infoTable.TableName = tbl.Name;

                    infoTable.ConnectionInfo = connectionInfo;
                    ((System.Collections.ArrayList)tableLogOnInfos).Add(infoTable);

                    tbl.ApplyLogOnInfo(infoTable);
                    // Rewrites each table's location to database.dbo.table, keeping only the text
                    // after the last '.' of the stored location, so the report reads from the
                    // configured database.
                    tbl.Location = connectionInfo.DatabaseName + ".dbo." + tbl.Location.Substring(tbl.Location.LastIndexOf(".") + 1);
                }
                #region Parameter field handling
                string ReportColorresult = ReportType;
                // Printer, margins, A4 and landscape are set for every report type; case "0"
                // prints with these settings at once.
                cryRpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["PrinterName"].ToString();
                CrystalDecisions.Shared.PageMargins pMargins = cryRpt.PrintOptions.PageMargins;
                pMargins.leftMargin = 00;
                pMargins.rightMargin = 350;
                cryRpt.PrintOptions.ApplyPageMargins(pMargins);
                cryRpt.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
                cryRpt.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Landscape;
                switch (ReportColorresult)
                {
                    // A whole-report print with no parameters. Execution then continues to the PDF
                    // export and external print below, as in every other case.
                    case "0": // This is for whole screen print not for particular screen...
                        {
                            cryRpt.PrintToPrinter(1, true, 1, -1);
                            break;
                        }
                    case "1":
                        {
                            cryRpt.SetParameterValue(sParm1, StartingNo);
                            cryRpt.SetParameterValue(sParm2, EndingNo);
                            break;
                        }
                    case "2":
                        {
                            cryRpt.SetParameterValue(sParm1, StartingNo);
                            cryRpt.SetParameterValue(sParm2, EndingNo);
                            cryRpt.SetParameterValue(sParm5, Month);
                            cryRpt.SetParameterValue(sParm6, Year);
                            break;
                        }
                    case "3":
                        {
                            // Sites and Products reports also take @rptId from Sno.
                            if (ModuleName == "Sites" || ModuleName == "Products")
                            {
                                cryRpt.SetParameterValue("@rptId", Sno);
                            }
                            cryRpt.SetParameterValue(sParm1, StartingNo);
                            cryRpt.SetParameterValue(sParm2, EndingNo);
                            // The thread's culture is replaced by a clone using M/dd/yyyy, so
                            // StartDate and EndDate parse in month/day order. The thread keeps
                            // this culture after the call returns.
                            System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                            ci.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                            ci.DateTimeFormat.DateSeparator = "/";
                            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                            cryRpt.SetParameterValue(sParm3, Convert.ToDateTime(StartDate));
                            cryRpt.SetParameterValue(sParm4, Convert.ToDateTime(EndDate));
                            break;
                        }
                    case "4":
                        {
                            cryRpt.SetParameterValue(sParm1, StartingNo);
                            cryRpt.SetParameterValue(sParm2, EndingNo);
                            cryRpt.SetParameterValue(sParm6, Year);

                            break;
                        }
                    case "5":
                        {
                            cryRpt.SetParameterValue(sParm3, StartDate);
                            cryRpt.SetParameterValue(sParm4, EndDate);
                        }
                        break;
                    case "6":
                        {
                            cryRpt.SetParameterValue(sParm3, StartDate);
                            cryRpt.SetParameterValue(sParm4, EndDate);

                            break;
                        }
                    case "7":
                        {
                            cryRpt.SetParameterValue(sParm6, Year);
                        }
                        break;
                    //This is for Transaction Reconcilliation
                    case "8":
                        {
                            // Reconciliation reports use fixed parameter names, and Month carries
                            // the gross/net choice.
                            cryRpt.SetParameterValue("@startDate", StartDate);
                            cryRpt.SetParameterValue("@endDate", EndDate);
                            cryRpt.SetParameterValue("@startSiteId", StartingNo);
                            cryRpt.SetParameterValue("@endSiteId", EndingNo);
                            cryRpt.SetParameterValue("@grossnet", Month);

                            break;
                        }

                    case "10":
                        {
                            cryRpt.SetParameterValue(sParm3, StartDate);
                            cryRpt.SetParameterValue(sParm4, EndDate);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                #endregion
                ExportOptions CrExportOptions;
                DiskFileDestinationOptions CrDiskDfo = new DiskFileDestinationOptions();
                PdfRtfWordFormatOptions CrFormatTypeOptions = new PdfRtfWordFormatOptions();
                // Every call exports to this same fixed file, replacing the previous PDF before it
                // is printed.
                CrDiskDfo.DiskFileName = @"C:\Log\SampleUser.pdf";

                CrExportOptions = cryRpt.ExportOptions;
                {
                    CrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                    CrExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
                    CrExportOptions.DestinationOptions = CrDiskDfo;
                    CrExportOptions.FormatOptions = CrFormatTypeOptions;
                }
                // Runs the export with the disk destination and PDF format set above.
                cryRpt.Export();
                //To Acrobate exe
                string i = @"C:\Program Files\Adobe\Reader 9.0\Reader\AcroRd32.exe";
                string j = ConfigurationManager.AppSettings["PrinterName"].ToString();
                // Passes /t, the quoted PDF path and the printer name from PrinterName to the
                // reader executable.
                RunExecutable(i, "/t " + "\"" + @"C:\Log\SampleUser.pdf" + "\" " + j);                
            }
            catch
            {
                throw;
            }
            finally
            {
                // Close and Dispose run even when loading, setting parameters or printing throws.
                cryRpt.Close();
                cryRpt.Dispose();
            }
        }      
        /// <summary>
        /// Starts a process with no window and reads its standard output line by line, pausing 100
        /// ms after each line, until the stream closes. It then closes the main window if the
        /// process is still running.
        /// </summary>
        private static void RunExecutable(string executable, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(executable, arguments);
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.UseShellExecute = false;

            Process process = new Process();
            process.StartInfo = startInfo;
            process.Start();

            StringBuilder sb = new StringBuilder();
            // Reading standard output to its end ties the wait to the child process; it returns
            // when the child closes the stream.
            using (StreamReader reader = process.StandardOutput)
            {
                string line = reader.ReadLine();
                while (line != null)
                {
                    sb.Append(line);
                    sb.Append(Environment.NewLine);
                    line = reader.ReadLine();
                    Thread.Sleep(100);

                }
            }
            if (!process.HasExited)
                process.CloseMainWindow();
            process.Close();

        }
        /// <summary>
        /// Sets the Crystal parameter names for a module. A null, empty or unknown module changes
        /// nothing. Transactions sets only slots 3 to 6, so slots 1 and 2 keep the names from an
        /// earlier call.
        /// </summary>
        private void AssignProceduresParm(string sModuleName)
        {
            try
            {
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
            catch
            {
                throw;
            }
        }
        #endregion
        #region Store Procedures call
        private int CalculateMPGForNewTransactions()
        {
            try
            {
                SqlParameter[] sqlParam = new SqlParameter[5];
                sqlParam[0] = new SqlParameter("@bCalculateOption", SqlDbType.BigInt);
                sqlParam[1] = new SqlParameter("@bAll", SqlDbType.BigInt);
                sqlParam[2] = new SqlParameter("@dStartDate", System.DBNull.Value);
                sqlParam[3] = new SqlParameter("@dEndDate", System.DBNull.Value);
                sqlParam[4] = new SqlParameter("@iReturn", SqlDbType.Int);
                sqlParam[4].Direction = ParameterDirection.Output;
                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_MPGCalculation", sqlParam);
                return Convert.ToInt16(sqlParam[4].Value);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion       
        #region General
        /// <summary>
        /// Raises a described exception when the uppercased site text contains a known failure
        /// string. It checks NO DIAL TONE, NO ANSWER, BUSY, NO CARRIER and DOES NOT EXIST in that
        /// order, and returns quietly otherwise.
        /// </summary>
        public void ThrowException(string sOutputStringFromFsc)
        {
            try
            {
                sOutputStringFromFsc = sOutputStringFromFsc.ToUpper();
                if (sOutputStringFromFsc.Contains(sNoDialtone))
                {
                    throw new Exception("No Dialtone");
                }
                if (sOutputStringFromFsc.Contains(sNoAnswer))
                {
                    throw new Exception("No Answer");
                }
                if (sOutputStringFromFsc.Contains(sBusy))
                {
                    throw new Exception("Busy");
                }
                if (sOutputStringFromFsc.Contains(sNoCarrier))
                {
                    throw new Exception("No Carrier");
                }
                if (sOutputStringFromFsc.Contains(sDoesNotExist))
                {
                    throw new Exception("Port does not exist");
                }
                // ERROR counts only in a short reply: "ERROR\r\n" (7 characters) throws, while a
                // longer listing that merely contains the word passes.
                if ((sOutputStringFromFsc.Contains(sError)) && (sOutputStringFromFsc.Length < 10))
                {
                    throw new Exception("Error");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a string only from "(n)" groups. Each group becomes the character with code n,
        /// and every character outside the parentheses is dropped, so "ATDT(13)" yields just a
        /// carriage return and "(13)(10)" yields CRLF.
        /// </summary>
        public string ParseStr(String sParseString)
        {
            int i;
            string sResult = String.Empty;
            try
            {
                i = 0;
                sResult = String.Empty;

                for (i = 0; i < sParseString.Length; i++)
                {
                    switch (sParseString.Substring(i, 1))
                    {
                        case "(":
                            // ParseASCII hands back the index of the closing ')' through i, so the
                            // loop's i++ resumes just after the group.
                            sResult += ParseASCII(sParseString, i, out i);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sResult;
        }
        /// <summary>
        /// Reads the number between position l and the next ')'. Values 0 to 255 become one
        /// character. Any parse or range failure comes out as "Could not parse pre-dial or
        /// post-dial string".
        /// </summary>
        private string ParseASCII(String sParseString, int l, out int i)
        {
            int iCloser;
            int iVal;
            string sResult;
            try
            {
                iCloser = sParseString.IndexOf(')', l);
                sResult = String.Empty;
                if (iCloser != 0)
                {
                    iVal = Convert.ToInt32(sParseString.Substring(l + 1, iCloser - l - 1));
                    i = iCloser;
                    if ((iVal >= 0) && (iVal <= 255))
                    {
                        sResult = Convert.ToChar(iVal).ToString();
                    }
                    else
                    {
                        throw (new Exception("Number is outside of ASCII range"));
                    }
                }
                else
                {
                    throw (new Exception("No closing paren"));
                }
            }
            catch (Exception)
            {
                throw (new Exception("Could not parse pre-dial or post-dial string"));
            }
            return sResult;
        }
        /// <summary>
        /// Copies one scheduler row into the instance before a run. Boolean columns must hold
        /// True/False text and Retries must fit a 16-bit integer; a missing column or a bad value
        /// throws.
        /// </summary>
        public void InitializeSchedulerConnectionProperty(DataRow drScheduler)
        {
            try
            {
                SupportsReconcilation = Convert.ToBoolean(drScheduler["SupportsRec"].ToString()); //Added for SupportsRec feature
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
                BaudRate = Convert.ToInt32(drScheduler["Baud"].ToString());
                Parity = drScheduler["Parity"].ToString();
                StopBits = drScheduler["Stopbits"].ToString();
                DataBits = Convert.ToInt32(drScheduler["Length"].ToString());
                PortName = drScheduler["Port"].ToString();
                PhoneNumber = drScheduler["SitePhone"].ToString();
                PreDialString = drScheduler["PreDialStr"].ToString();
                PostDialString = drScheduler["PostDialStr"].ToString();
                ModemInitString = drScheduler["ModemInitString"].ToString();
                ConnectionType = drScheduler["DefaultConn"].ToString();
                GaugeType = Convert.ToInt16(drScheduler["GaugeType"].ToString());
                GaugePassword = drScheduler["Password"].ToString();
                // TCPIP rows split IPAddress, in "host/port" form, into its two parts, and a value
                // without '/' throws. Every other connection type gets a new, unopened SerialPort
                // with default settings.
                if (ConnectionType.Equals("TCPIP"))
                {
                    IPAddress = drScheduler["IPAddress"].ToString().Split('/')[0];
                    IPPortNumber = drScheduler["IPAddress"].ToString().Split('/')[1];
                }
                else
                {
                    CommPort = new SerialPort();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Loads the connection fields for a direct connection. Unlike the scheduler loader, it
        /// splits IPAddress whatever the connection type and does not create CommPort.
        /// </summary>
        public void InitializeConnectionProperty(DataRow drConnection)
        {
            try
            {
                IPAddress = drConnection["IPAddress"].ToString().Split('/')[0];
                IPPortNumber = drConnection["IPAddress"].ToString().Split('/')[1];
                Password1 = drConnection["LoginName"].ToString();
                Password2 = drConnection["Password1"].ToString();
                Password3 = drConnection["Password2"].ToString();
                SiteID = drConnection["SiteID"].ToString();
                UserName = drConnection["UserName"].ToString();
                UpdateCardAfterPoll = Convert.ToBoolean(drConnection["UpdateCardAfterPoll"]);
                ClearTransAfterPoll = Convert.ToBoolean(drConnection["ClearTransAfterPoll"]);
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
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// ATG loader. It reads its own dial and modem columns (PreDialString, PostDialString,
        /// ATGModemInit) and treats DefaultConn "4" as the TCP case.
        /// </summary>
        public void InitializeATGSchedulerConnectionProperty(DataRow drScheduler)
        {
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
                GaugeType = Convert.ToInt16(drScheduler["GaugeType"].ToString());
                GaugePassword = drScheduler["Password"].ToString();
                if (ConnectionType.Equals("4"))
                {
                    IPAddress = drScheduler["IPAddress"].ToString().Split('/')[0];
                    IPPortNumber = drScheduler["IPAddress"].ToString().Split('/')[1];
                }
                else
                {
                    CommPort = new SerialPort();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection-only ATG load of site, serial, dial and gauge fields, using the same "4" TCP
        /// test.
        /// </summary>
        public void InitializeATGConnectionProperty(DataRow drScheduler)
        {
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
                GaugeType = Convert.ToInt16(drScheduler["GaugeType"].ToString());
                GaugePassword = drScheduler["Password"].ToString();
                if (ConnectionType.Equals("4"))
                {
                    IPAddress = drScheduler["IPAddress"].ToString().Split('/')[0];
                    IPPortNumber = drScheduler["IPAddress"].ToString().Split('/')[1];
                }
                else
                {
                    CommPort = new SerialPort();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads a print-only schedule row. No connection or serial fields are read, only poll,
        /// site, report and mail settings.
        /// </summary>
        public void InitializePrintReportProperty(DataRow drScheduler)
        {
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
                EmailIds = drScheduler["EmailIds"].ToString().Replace(',', ';');// EmailSending functionality will work only with ';' Seperation
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Loads one linked report row. Process is set to the PrintReports constant so the logs
        /// name this as the report step.
        /// </summary>
        private void InitializeLinkedPrintReportProperty(DataRow drScheduler)
        {
            try
            {
                PollID = drScheduler["PollID"].ToString();
                Process = PrintReports;
                ReportParameters = drScheduler["ReportParameters"].ToString();
                LinkNext = drScheduler["LinkNext"].ToString();
                AfterSuccess = Convert.ToBoolean(drScheduler["AfterSuccess"].ToString());
                CalculateMPG = Convert.ToBoolean(drScheduler["CalculateMPG"].ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Starts a fresh writer so the next poll's XML does not follow on from the previous one.
        /// </summary>
        public void FlushPropertyValues()
        {
            try
            {
                ImportPollDataOnFailed = new StringWriter();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears both serial buffers so bytes left over from the last exchange are not read as the
        /// reply to the next command.
        /// </summary>
        private void Flush()
        {
            try
            {
                CommPort.DiscardInBuffer();
                CommPort.DiscardOutBuffer();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Brings a site session to a logged-in prompt (P&gt;, R&gt; or L&gt;). It reads each reply
        /// through GetResponseNoSend and answers it: passwords at r&gt;, $ and PASSWORD:, HELLO at
        /// &gt; and l&gt;, and CRLF at the menu prompts. A bad password or a BEL ends the loop with
        /// an exception.
        /// </summary>
        public void SetPrompt()
        {
            try
            {
                string sResult = string.Empty;
                bool bPasswordSent = false;
                bool bMasterPasswordSent = false;
                int iRetries = 0;
                long lBytesToRead = 0;

                // Starting byte count for the default case, which nudges the site only when no new
                // bytes have arrived.
                lBytesToRead = CommPort.BytesToRead;
                bool isPromptSet = false;
                do
                {
                    sResult = GetResponseNoSend();

                    if (iRetries > iSetPromptRetries)
                    {

                        throw new Exception("Retires exceeded to set the prompt");
                    }

                    switch (sResult)
                    {
                        case PROMPT_REMOTE:
                            // The first r> is answered with Password1; any later r> gets HELLO
                            // instead.
                            if (bPasswordSent)
                            {
                                Flush();
                                SendCommand("HELLO" + CommonClass.sCrLf);
                            }
                            else
                            {
                                Flush();
                                SendCommandForPassword(Password1 + CommonClass.sCrLf);
                                bPasswordSent = true;
                            }
                            break;
                        case PROMPT_RESTRICT:
                            // A second $ prompt means the Password2 reply was refused.
                            if (bMasterPasswordSent)
                            {
                                throw new Exception("Log on failed on show password");
                            }
                            else
                            {
                                Flush();
                                SendCommandForPassword(Password2 + CommonClass.sCrLf);
                                bMasterPasswordSent = true;
                            }
                            break;
                        case PROMPT_PRIV: 
                        case PROMPT_LANPORT: 
                            Flush();
                            SendCommand("HELLO" + CommonClass.sCrLf);
                            break;
                        case PROMPT_PASSWORD:
                            Flush();
                            SendCommandForPassword(Password3 + CommonClass.sCrLf);
                            break;
                        case PROMPT_BAD_PASSWORD: 
                        case PROMPT_BAD_PASSWORD_DISCONNECT: //Added for PROMPT_BAD_PASSWORD_DISCONNECT in M4 FSC
                            bPasswordSent = true;
                            throw new Exception("Log on failed on modem password");
                        case CommonClass.PROMPT_BEL:
                            
                            throw new Exception("Log on failed on main password");                            
                        case PROMPT_PRIV_LOGGEDIN: 
                        case PROMPT_REMOTE_LOGGEDIN: 
                        case PROMPT_LANPORT_PRIV_LOGGEDIN:                          
                            isPromptSet = true;
                            break;
                        case PROMPT_MENU_RETURNKEY:
                            Flush();
                            SendCommand(sCrLf);
                            break;
                        case PROMPT_MENU_CATAGORY:
                            Flush();
                            SendCommand(sCrLf);
                            break;
                        default:
                            
                                // Unknown reply: wait for the T1000 app setting in milliseconds,
                                // then send CRLF only if no new bytes arrived since the last
                                // check, so a site that is still printing is not interrupted.
                                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                                if (CommPort.BytesToRead > lBytesToRead)
                                {
                                    lBytesToRead = CommPort.BytesToRead;
                                }
                                else
                                {
                                    SendCommand(CommonClass.sCrLf);
                                }
                            
                            break;
                        case CommonClass.PROMPT_MEMORY_ERROR:
                            break;
                    }
                    // Every reply, handled or not, counts toward the iSetPromptRetries limit.
                    iRetries = iRetries + 1;
                }
                while (!isPromptSet);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Waits for any known prompt and reduces the reply to a short token that SetPrompt can
        /// switch on. It returns (7) when a BEL arrived; otherwise it returns the trimmed last
        /// line, cut to its last 10 characters and uppercased. For example, "...\r\nENTER MAIN
        /// PASSWORD: " becomes " PASSWORD:".
        /// </summary>
        private string GetResponseNoSend()
        {
            string sSTIscpUsers = string.Empty;
            string sLastLine = string.Empty;
            // Looked up in the database on every call. "MODEM" makes WaitForConnection nudge the
            // site with CRLF between reads.
            String fscType = GetFscType(SiteID);
            try
            {
                sSTIscpUsers = WaitForConnection(">", "$", sReturnKeyPrompt, "ENTER MAIN PASSWORD: ", sCategoryPrompt, PROMPT_BAD_PASSWORD_DISCONNECT, sNumber7, fscType.ToString()).ToString();
                objConsoleMessage.PrintConnectionMessage(sSTIscpUsers);
                if (sSTIscpUsers.Contains(System.Convert.ToChar(7).ToString())) 
                { sSTIscpUsers = PROMPT_BEL; }
                else 
                { sSTIscpUsers = TrimNonPrintable(sSTIscpUsers); }
                sLastLine = LastLine(sSTIscpUsers); 
                sLastLine = sLastLine.Trim();
                if (sLastLine.Length > 10)
                { sLastLine = sLastLine.Substring(sLastLine.Length - 10, 10); }
                // r> and l> keep their case, because uppercasing them would turn them into the
                // logged-in R> and L> prompts.
                if (!(sLastLine.Equals(PROMPT_REMOTE) || sLastLine.Equals(PROMPT_LANPORT))) { sLastLine = sLastLine.ToUpper(); }
            }
            catch (Exception ex) 
            { 
                throw ex;
            }
            return sLastLine;
        }
        /// <summary>
        /// Removes leading and trailing characters outside codes 32 to 126 and keeps everything in
        /// between. "\r\n&gt;\r\n" becomes "&gt;", and text with no printable character gives an
        /// empty string.
        /// </summary>
        public string TrimNonPrintable(string sText)
        {
            int i, j, k, l;
            string sResult = string.Empty;
           
            try
            {
                if (!sText.Equals(string.Empty))
                {
                    i = -1;
                    j = 0;
                    foreach (char s in sText.ToCharArray())
                    {
                        if (IsPrintable(s))
                        {
                            i = j;
                            break;
                        }
                        j = j + 1;
                    }
                    if (i != -1)
                    {
                        k = sText.Length;
                        l = k;
                        char[] charArray = sText.ToCharArray();
                        Array.Reverse(charArray);
                        foreach (char s in charArray)
                        {
                           
                            if (IsPrintable(s))
                            {
                                l = k;
                                break;
                            }
                            k = k - 1;
                        }
                        sResult = sText.Substring(i, l - i);
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
            return sResult;
        }

        private Boolean IsPrintable(Char sChar)
        {
            Boolean sReturn = false;
            try
            {
                if (Convert.ToInt32(sChar) >= 32 && Convert.ToInt32(sChar) < 127)
                { sReturn = true; }
            }
            catch (Exception a)
            { throw a; }
            return sReturn;
        }
        /// <summary>
        /// Returns the last non-empty line after splitting on CR and LF. Empty input, or input made
        /// only of line breaks, gives an empty string.
        /// </summary>
        public string LastLine(string sChars)
        {
            string sLineVal = string.Empty;
            try
            {
                if (!sChars.Equals(string.Empty))
                {
                    string[] stringSeparators = new string[] { "\r", "\n" };
                    string[] sLines = sChars.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                    sLineVal = sLines[sLines.Length - 1];
                }
            }
            catch
            { }
            return sLineVal;

        }

        /// <summary>
        /// Records the failure in the poll tables and the database first, then writes the message
        /// to the site log.
        /// </summary>
        public void HandleScheduleException(string sException)
        {
            try
            {
                UpdateSchedulerPollLog();
                FormatErrrMessage(sException);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// On a failed run, looks up the event's email addresses for PollID and sends a failure
        /// mail. Inventory and Delivery jobs read TGEvent_Master; all others read Event_master.
        /// Errors are written to the site log and do not reach the caller.
        /// </summary>
        public void UpdateFailedSchedulerToEventLog(string sSiteId, string sProcess, string sPollID, bool sIsProcessSuccessful)
        {
            try
            {
                if (!sIsProcessSuccessful)
                {
                    string sFailedEvent = "SiteId=" + sSiteId + "\nProcess=" + sProcess + "\nPollID=" + sPollID + "\nStatus=Fail\n";
                    string sQry = string.Empty ;
                    if (sProcess == "Inventory" || sProcess == "Delivery")
                    { sQry = "select EmailId from  TGEvent_Master Where Poll_Id=@PollId"; }
                    else { sQry = "select EmailId from  Event_master Where Poll_Id=@PollId"; }

                    SqlConnection sqlCon = new SqlConnection(Connections._ConnString);
                    using (sqlCon)
                    {
                        sqlCon.Open();
                        SqlCommand sqlCmd = new SqlCommand(sQry, sqlCon);
                        sqlCmd.Parameters.AddWithValue("@PollId", (object)sPollID ?? string.Empty);
                        SqlDataReader sqlReader = sqlCmd.ExecuteReader();
                        Thread.Sleep(300);
                        string sToMailAddress = "";

                        while (sqlReader.Read())
                        {
                            // Each EmailId value is appended unchanged; SendMail later turns
                            // commas into semicolons.
                            sToMailAddress += sqlReader[0].ToString();
                            Thread.Sleep(200);
                        }
                        Log objLog = new Log();
                        if (sToMailAddress != null && sToMailAddress != string.Empty && sFailedEvent != null && sFailedEvent != string.Empty)
                        {
                            SendMail(sToMailAddress, sFailedEvent, "", sSiteId);
                            objLog.WriteLog(sSiteId, "Mail Process Completed");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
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
        /// Sends a high-priority failure mail through System.Web.Mail using the FROM and HOST app
        /// settings. Send errors are logged under the site and not rethrown.
        /// </summary>
        private void SendMail(string sToMailAddress, string sFailedEvent, string sAttachmentName, string sSiteId)
        {
            try
            {
                MailMessage mail = new MailMessage();
                mail.From = ConfigurationManager.AppSettings["FROM"].ToString();
                mail.To = sToMailAddress.Replace(",", ";");
                mail.Subject = "PSQL - Scheduler Fails";
                mail.Body = sFailedEvent;
                mail.Priority = MailPriority.High;
                SmtpMail.SmtpServer = ConfigurationManager.AppSettings["HOST"].ToString();
                SmtpMail.Send(mail);
            }
            catch (Exception ex)
            {
                Log objLog = new Log();
                if (ex.Message != null && ex.Message.ToString() != string.Empty)
                {
                    objLog.WriteLog(sSiteId, ex.Message);
                }
                if (ex.InnerException != null && ex.InnerException.ToString() != string.Empty)
                {
                    objLog.WriteLog(sSiteId, ex.InnerException.ToString());
                }
            }
        }
        /// <summary>
        /// Writes this run's result to stp_UpdateSchedulerPollLog, handles reprice status and the
        /// failure mail, then resets the shared Connections success flags.
        /// </summary>
        public void UpdateSchedulerLog()
        {
            try
            {
                if (Process == "Export Data")
                {
                    Process = PrintReports;
                }
                SqlParameter[] sqlParam = new SqlParameter[6];
                sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                sqlParam[1] = new SqlParameter("@bIsSuccess", IsProcessSuccessful);
                sqlParam[2] = new SqlParameter("@vProcess", Process);
                sqlParam[3] = new SqlParameter("@vPollId", PollID);
                sqlParam[4] = new SqlParameter("@bIsPollCardUpdate", Connections.sIsPollCardUpdate);
                sqlParam[5] = new SqlParameter("@bIsPollGauge", Connections.sIsPollGauge);
                // Reprice runs also update the poll log status and set the zone's price status to
                // Pass or Fail. The zone is the text before the first '/' of the zone name.
                if (Process == "Reprice")
                {
                    DatabaseMessage objDBMessage = new DatabaseMessage();
                    objDBMessage.UpdatePollLogStatus(SiteID, IsProcessSuccessful, Process);
                    string[] sTemp = (ZoneName ?? SchedulerRequests.sZoneName).Split('/');
                    String Status = IsProcessSuccessful.Equals(true) ? "Pass" : "Fail";
                     SqlParameter[] sqlParamRp = new SqlParameter[3];
                    sqlParamRp[0] = new SqlParameter("@ZONENAME", sTemp[0]);
                    sqlParamRp[1] = new SqlParameter("@SITEID", SiteID);
                    sqlParamRp[2] = new SqlParameter("@STATUS", Status);
                    DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "SP_UPDATEPRICESTATUS", sqlParamRp);
                }
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerPollLog", sqlParam);
                // One-second pause between the log write and the failure-mail lookup.
                Thread.Sleep(1000);
                UpdateFailedSchedulerToEventLog(SiteID, Process, PollID, IsProcessSuccessful);
                // These Connections fields are static, so every thread sees the reset. They have
                // already been read into the parameters above before being cleared.
                Connections.sIsPollCardUpdate = "0";
                Connections.sIsPollGauge = "0";
                Connections.isSuccess = false;
                Connections.isSuccess_UpdateCard = false;
                Connections.isSuccess_BackupCard = false;
                Connections.isSuccess_BackupSystem = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads until the trimmed text ends with sResult, raising on failure text. It has no time
        /// limit of its own, so it ends either on a match or when a read throws.
        /// </summary>
        public StringBuilder WaitForReprice(string sResult)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {                       
                    sText.Append(ReadExisting());
                    // Checked after every read, so a failure string anywhere in the accumulated
                    // text stops the wait.
                    ThrowException(sText.ToString());
                }
                while (!sText.ToString().Trim().EndsWith(sResult));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }

        /// <summary>
        /// The per-site flags are taken from the matching parameters.
        /// </summary>
        public void UpdateSchedulerLogOfMultiRequest(string SiteID, bool IsProcessSuccessful, string Process,
                                                    string PollID, string sIsPollCardUpdate, string sIsPollGauge)
        {
            try
            {
                SqlParameter[] sqlParam = new SqlParameter[6];
                sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                sqlParam[1] = new SqlParameter("@bIsSuccess", IsProcessSuccessful);
                sqlParam[2] = new SqlParameter("@vProcess", Process);
                sqlParam[3] = new SqlParameter("@vPollId", PollID);
                sqlParam[4] = new SqlParameter("@bIsPollCardUpdate", sIsPollCardUpdate);
                sqlParam[5] = new SqlParameter("@bIsPollGauge", sIsPollGauge);
                // Unlike UpdateSchedulerLog, this makes no reprice update, sends no mail and
                // leaves the Connections flags untouched.
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerPollLog", sqlParam);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes a report step's result to stp_UpdateSchedulerLastResult with the FSC or ATG type,
        /// then sends a mail if the step failed.
        /// </summary>
        private void UpdateSchedulerPrintReportLog(string sType)
        {
            try
            {
                SqlParameter[] sqlParam = new SqlParameter[5];
                sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                sqlParam[1] = new SqlParameter("@bIsSuccess", IsProcessSuccessful);
                sqlParam[2] = new SqlParameter("@vProcess", Process);
                sqlParam[3] = new SqlParameter("@vPollId", PollID);
                sqlParam[4] = new SqlParameter("@vType", sType);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", sqlParam);
                UpdateFailedSchedulerToEventLog(SiteID, Process, PollID, IsProcessSuccessful);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region  ATG Scheduler
        /// <summary>
        /// Records this site's result for an ATG poll. Once every site of the poll has reported, it
        /// writes one combined result and drops the poll's rows. For example, with sites 1 and 2 in
        /// poll 7: site 1 reporting true leaves site 2 DBNull, so nothing is written; when site 2
        /// reports false, every row is set and the poll is logged as failed.
        /// </summary>
        public void UpdateATGSchedulerPollLog()
        {
            try
            {
                UpdateSchedulerLog();
                Boolean bIsUpdated = true;
                Boolean bIsSuccessful = true;
                // The filter is built from PollID and SiteID text, so PollID must be a number and
                // SiteID must contain no single quote.
                DataRow[] rows = dtATGSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");

                if (rows.Length > 0)
                {
                    rows[0]["Status"] = IsProcessSuccessful;
                }

                rows = dtATGSchedulerPollLastResult.Select("PollID=" + PollID);
                foreach (DataRow dr in rows)
                {
                    if ((dr["Status"] != System.DBNull.Value))
                    {
                        // Status holds a bool, whose text is compared with "False". DBNull means
                        // that site has not finished yet.
                        if (dr["Status"].ToString() == (Boolean.FalseString))
                        {
                            bIsSuccessful = false;
                        }
                    }
                    else
                    {
                        bIsUpdated = false;
                    }
                }

                if (bIsUpdated)
                {
                    SqlParameter[] sqlParam = new SqlParameter[5];
                    sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                    sqlParam[1] = new SqlParameter("@bIsSuccess", bIsSuccessful);
                    sqlParam[2] = new SqlParameter("@vProcess", Process);
                    sqlParam[3] = new SqlParameter("@vPollId", PollID);
                    sqlParam[4] = new SqlParameter("@vType", "ATG");
                    // When the poll has no rows, nothing is written.
                    if (rows.Length > 0)
                    {
                        DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", sqlParam);
                    }
                    foreach (DataRow dr in rows)
                    {
                        dtATGSchedulerPollLastResult.Rows.Remove(dr);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The same completion check for an ATG poll, reported from outside the instance, with the
        /// status passed as text. If this site has no row, the combined result is failure, and when
        /// the poll has no rows at all a failure result is still written.
        /// </summary>
        public void UpdateLastResultATGSchedulerPollLog(string SiteID, string PollID, string Process, string IsProcessSuccessful)
        {
            try
            {
                Boolean bIsUpdated = true;
                Boolean bIsSuccessful = true;
                DataRow[] rows = dtATGSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");

                if (rows.Length > 0)
                {
                    // Stored as given, so only a value whose text reads "False" marks failure in
                    // the check below.
                    rows[0]["Status"] = IsProcessSuccessful;
                }
                else
                {
                    bIsSuccessful = false;
                }

                rows = dtATGSchedulerPollLastResult.Select("PollID=" + PollID);
                foreach (DataRow dr in rows)
                {
                    if ((dr["Status"] != System.DBNull.Value))
                    {
                        if (dr["Status"].ToString() == (Boolean.FalseString))
                        {
                            bIsSuccessful = false;
                        }
                    }
                    else
                    {
                        bIsUpdated = false;
                    }
                }
                if (bIsUpdated)
                {
                    SqlParameter[] sqlParam = new SqlParameter[5];
                    sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                    sqlParam[1] = new SqlParameter("@bIsSuccess", bIsSuccessful);
                    sqlParam[2] = new SqlParameter("@vProcess", Process);
                    sqlParam[3] = new SqlParameter("@vPollId", PollID);
                    sqlParam[4] = new SqlParameter("@vType", "ATG");
                    DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", sqlParam);
                    foreach (DataRow dr in rows)
                    {
                        dtATGSchedulerPollLastResult.Rows.Remove(dr);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Logs this run, then, under lockerPollLastResult, updates the shared FSC poll table and
        /// writes a combined result once every site of the poll has reported. A thread with no name
        /// is a single-site run; a named thread belongs to a run over many sites.
        /// </summary>
        public void UpdateSchedulerPollLog()
        {
            try
            {

                if (System.Threading.Thread.CurrentThread.Name == null)//for function or single site (operations as for as original purpose)
                {
                    UpdateSchedulerLog();
                    lock (lockerPollLastResult)
                    {
                    Boolean bIsUpdated = true;
                    Boolean bIsSuccessful = true;
                    DataRow[] rows = dtSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");

                    if (rows.Length > 0)
                    {
                        rows[0]["Status"] = IsProcessSuccessful;
                    }

                    rows = dtSchedulerPollLastResult.Select("PollID=" + PollID);
                    foreach (DataRow dr in rows)
                    {
                        if ((dr["Status"] != System.DBNull.Value))
                        {
                            if (dr["Status"].ToString() == (Boolean.FalseString))
                            {
                                bIsSuccessful = false;
                            }
                        }
                        else
                        {
                            bIsUpdated = false;
                        }
                    }
                    // Polling and card-update runs call DeadLockUpdateAll while still holding
                    // lockerPollLastResult.
                    if (Process == Polling || Process == UpdateCard)
                    {
                        // In case any deadlock happened for card column flagids.
                        DeadLockUpdateAll(SiteID);
                    }
                    if (bIsUpdated)
                    {
                        // A print job's combined result is simply its own result, whatever the
                        // other rows say.
                        if (Process == PrintReports) { bIsSuccessful = IsProcessSuccessful; }
                        // Holds "False;" followed by a poll id after a failed gauge step. If it
                        // names this poll, the combined result becomes failure, and the field is
                        // cleared after the write.
                        if (Connections.isGaugeSucessAfterFSC != string.Empty && (Connections.isGaugeSucessAfterFSC != null))
                        {
                            string[] sGaugeProcess = Connections.isGaugeSucessAfterFSC.Split(';');
                            if (sGaugeProcess[0] == "False" && PollID == sGaugeProcess[1])
                            { bIsSuccessful = false; }
                        }
                        SqlParameter[] sqlParam = new SqlParameter[5];
                        sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                        sqlParam[1] = new SqlParameter("@bIsSuccess", bIsSuccessful);
                        sqlParam[2] = new SqlParameter("@vProcess", Process);
                        sqlParam[3] = new SqlParameter("@vPollId", PollID);
                        sqlParam[4] = new SqlParameter("@vType", "FSC");
                        DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", sqlParam);
                        Connections.isGaugeSucessAfterFSC = string.Empty;

                        foreach (DataRow dr in rows)
                        {
                            dtSchedulerPollLastResult.Rows.Remove(dr);
                        }
                    }
                    }
                }
                else//for scheduled site (whole sites process)
                {
                    UpdateSchedulerLog();
                    lock (lockerPollLastResult)
                    {

                    // Thread names take the form "siteId~…". The site id before '~' selects the
                    // row, and a name without '~' makes Substring throw.
                    String getSiteidForScheduleAll = Thread.CurrentThread.Name.ToString();
                    int indx = getSiteidForScheduleAll.IndexOf('~');
                    string getOnlySiteid = getSiteidForScheduleAll.Substring(0, indx);

                    Boolean bIsUpdated = true;
                    Boolean bIsSuccessful = true;
                    DataRow[] rows = dtSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + getOnlySiteid + "'");

                    if (rows.Length > 0)
                    {
                        rows[0]["Status"] = IsProcessSuccessful;
                    }

                    rows = dtSchedulerPollLastResult.Select("PollID=" + PollID);
                    foreach (DataRow dr in rows)
                    {
                        if ((dr["Status"] != System.DBNull.Value))
                        {
                            if (dr["Status"].ToString() == (Boolean.FalseString))
                            {
                                bIsSuccessful = false;
                            }
                        }
                        else
                        {
                            bIsUpdated = false;
                        }
                    }
                    if (Process == Polling || Process == UpdateCard)
                    {
                        // In case any deadlock happened for card column flagids.
                        DeadLockUpdateAll(SiteID);
                    }
                    if (bIsUpdated)
                    {
                        SqlParameter[] sqlParam = new SqlParameter[5];
                        sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                        sqlParam[1] = new SqlParameter("@bIsSuccess", bIsSuccessful);
                        sqlParam[2] = new SqlParameter("@vProcess", Process);
                        sqlParam[3] = new SqlParameter("@vPollId", PollID);
                        sqlParam[4] = new SqlParameter("@vType", "FSC");
                        // In this branch the write happens only when the poll still has rows.
                        if (rows.Length > 0)
                        {
                            DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", sqlParam);
                        }
                        foreach (DataRow dr in rows)
                        {
                            dtSchedulerPollLastResult.Rows.Remove(dr);
                        }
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
        /// FSC version that is called with explicit values; Reprice results are not tracked here.
        /// When the poll is complete, it also removes that poll's entries from
        /// Connections.ObjlstScheMultiReq.
        /// </summary>
        public void UpdateFSCSchedulerPollLog(string SiteID, string PollID, string Process, string IsProcessSuccessful)
        {
            try
            {
                if (Process != Reprice)
                {
                    lock (lockerPollLastResult)
                    {
                    Boolean bIsUpdated = true;
                    Boolean bIsSuccessful = true;
                    DataRow[] rows = dtSchedulerPollLastResult.Select("PollID=" + PollID + " And SiteID='" + SiteID + "'");

                    if (rows.Length > 0)
                    {
                        rows[0]["Status"] = IsProcessSuccessful;
                    }

                    rows = dtSchedulerPollLastResult.Select("PollID=" + PollID);
                    foreach (DataRow dr in rows)
                    {
                        if ((dr["Status"] != System.DBNull.Value))
                        {
                            if (dr["Status"].ToString() == (Boolean.FalseString))
                            {
                                bIsSuccessful = false;
                            }
                        }
                        else
                        {
                            bIsUpdated = false;
                        }
                    }

                    if (Process == Polling || Process == UpdateCard)
                    {
                        // In case any deadlock happened for card column flagids.
                        DeadLockUpdateAll(SiteID);
                    }

                    if (bIsUpdated)
                    {
                        if (Connections.isGaugeSucessAfterFSC != string.Empty && (Connections.isGaugeSucessAfterFSC != null))
                        {
                            string[] sGaugeProcess = Connections.isGaugeSucessAfterFSC.Split(';');
                            if (sGaugeProcess[0] == "False" && PollID == sGaugeProcess[1])
                            { bIsSuccessful = false; }
                        }
                        SqlParameter[] sqlParam = new SqlParameter[5];
                        sqlParam[0] = new SqlParameter("@vSiteId", SiteID);
                        sqlParam[1] = new SqlParameter("@bIsSuccess", bIsSuccessful);
                        sqlParam[2] = new SqlParameter("@vProcess", Process);
                        sqlParam[3] = new SqlParameter("@vPollId", PollID);
                        sqlParam[4] = new SqlParameter("@vType", "FSC");
                        DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateSchedulerLastResult", sqlParam);
                        Connections.isGaugeSucessAfterFSC = string.Empty;
                        Connections.ObjlstScheMultiReq.RemoveAll(x => x.Poll == PollID);
                        foreach (DataRow dr in rows)
                        {
                            dtSchedulerPollLastResult.Rows.Remove(dr);
                        }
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
        /// Runs Sp_DeadlockCardUpdate for a site while holding lockerDeadLockUpdate. Errors are
        /// logged to ErrLog and swallowed, and the finally block closes the connection and releases
        /// the lock. A null or empty SiteID does nothing.
        /// </summary>
        public void DeadLockUpdateAll(String SiteID)
        { 
            if (SiteID != null && SiteID != "")
            {
                Monitor.Enter(lockerDeadLockUpdate);

                SqlConnection conSql = new SqlConnection(Connections._ConnString);
                try
                {
                    SqlCommand cmdSql = new SqlCommand();
                    SqlParameter p1;
                    DataSet Daset = new DataSet();

                    {
                        conSql.Open();
                        cmdSql.Connection = conSql;
                        cmdSql.CommandType = CommandType.StoredProcedure;
                        cmdSql.CommandText = "Sp_DeadlockCardUpdate";

                        p1 = new SqlParameter("@SiteID", SiteID);
                        p1.Direction = ParameterDirection.Input;
                        p1.DbType = DbType.String;
                        cmdSql.Parameters.Add(p1);

                        SqlDataAdapter da = new SqlDataAdapter(cmdSql);
                        // The timeout is in seconds; 150,000,000 leaves the procedure with no
                        // practical limit.
                        da.SelectCommand.CommandTimeout = 150000000;
                        da.Fill(Daset);
                    }
                }
                catch (Exception Ex)
                {
                    Log objLog = new Log();
                    objLog.WriteLog("ErrLog", Ex.Message + "============" + Ex.StackTrace);
                }
                finally
                {
                    conSql.Close();
                    conSql.Dispose();
                    Monitor.Exit(lockerDeadLockUpdate);
                }
            }
        }

        /// <summary>
        /// Sleeps for the ConnectionTimeout app setting in milliseconds, then reads up to 2048
        /// bytes. Read blocks until at least one byte arrives or the port's read timeout passes; a
        /// timeout becomes "Took too long to respond", and any other failure is reported as a lost
        /// connection.
        /// </summary>
        public string ReadExisting()
        {
            try
            {
                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["ConnectionTimeout"].ToString()));
                Byte[] output = new Byte[2048];
                int lActual = CommPort.Read(output, 0, output.Length);
                // ASCII decoding turns any byte above 127 into '?'.
                return System.Text.Encoding.ASCII.GetString(output, 0, lActual);                
            }
            catch (TimeoutException)
            {
                throw new Exception("Took too long to respond, so timed out");
            }
            catch
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");

            }
        }

        /// <summary>
        /// Reads up to 2048 bytes from the given port without the pause. A read timeout becomes the
        /// lost-connection message, and other errors pass through unchanged.
        /// </summary>
        public string ReadExisting(SerialPort objPort,string sUserName, string sSiteID,string sType)
        {
            try
            {
                Byte[] output = new Byte[2048];
                int lActual = objPort.Read(output, 0, output.Length);
                return System.Text.Encoding.ASCII.GetString(output, 0, lActual);
            }
            catch (TimeoutException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch
            {
                throw;

            }
        }

        /// <summary>
        /// Writes one polled chunk into the transaction XML. A chunk containing SHOW TRANS CF
        /// becomes TransHeader and opens TransBody. A chunk without "//" plus CRLF becomes a Trans
        /// element and is remembered as the last record. The end marker closes TransBody and the
        /// TransData root opened by DoTransactions.
        /// </summary>
        public void CreateXMLForPolling(XmlTextWriter XmlTransactions, string sOutput)
        {
            try
            {
                string sTrimmedStr = sOutput;
                // The text written to the XML has the command echo and all CR and LF removed; the
                // branch is chosen from the uppercased original.
                sTrimmedStr = sTrimmedStr.Replace(sCmdShowTransCf, string.Empty).Replace(sCrLf, string.Empty).Replace("\r", string.Empty);
                if (sOutput.ToUpper().Contains(sCmdShowTransCf))
                {
                    sLastTrans = string.Empty;
                    XmlTransactions.WriteStartElement("TransHeader");
                    XmlTransactions.WriteString(sTrimmedStr);
                    XmlTransactions.WriteEndElement();
                    XmlTransactions.WriteStartElement("TransBody");
                }
                else if (!(sOutput.ToUpper().Contains(sEndofRecord + sCrLf)))
                {
                    XmlTransactions.WriteStartElement("Trans");
                    XmlTransactions.WriteString(sTrimmedStr);
                    XmlTransactions.WriteEndElement();
                    sLastTrans = sOutput;
                    FindDateandSequenceNumber();
                }
                else//Added for Passthrough functionality
                {
                    XmlTransactions.WriteEndElement();
                    XmlTransactions.WriteEndElement();
                    XmlTransactions.WriteEndDocument();
                    // At the end marker sLastTrans still holds the previous record, so its date
                    // and sequence are parsed again.
                    FindDateandSequenceNumber();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same three branches as the overload above, writing through objXmlWriter.
        /// </summary>
        public void CreateXMLForPolling(XmlTextWriter objXmlWriter, StringWriter objStringWriter, string sOutput)
        {
            try
            {
                string sTrimmedStr = sOutput;
                
                sTrimmedStr = sTrimmedStr.Replace(sCmdShowTransCf, string.Empty).Replace(sCrLf, string.Empty).Replace("\r", string.Empty);
                if (sOutput.ToUpper().Contains(sCmdShowTransCf))
                {
                    sLastTrans = string.Empty;
                    objXmlWriter.WriteStartElement("TransHeader");
                    objXmlWriter.WriteString(sTrimmedStr);
                    objXmlWriter.WriteEndElement();
                    objXmlWriter.WriteStartElement("TransBody");
                }
                else if (!(sOutput.ToUpper().Contains(sEndofRecord + sCrLf)))
                {
                    objXmlWriter.WriteStartElement("Trans");
                    objXmlWriter.WriteString(sTrimmedStr);
                    objXmlWriter.WriteEndElement();
                    sLastTrans = sOutput;
                    FindDateandSequenceNumber();
                }
                else//Added for Passthrough functionality
                {
                    objXmlWriter.WriteEndElement();
                    objXmlWriter.WriteEndElement();
                    objXmlWriter.WriteEndDocument();
                    FindDateandSequenceNumber();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Splits the last record on '/' and reads its date field as MMddyyyy: characters 0-1 are
        /// the month, 2-3 the day and 4-7 the year. "0315" followed by four year digits gives "Mar
        /// 15, " plus the year, with the month name taken from the current culture. Field 0 is the
        /// sequence number. A short or non-numeric date field throws.
        /// </summary>
        private void FindDateandSequenceNumber()
        {
            try
            {
                if (!(string.IsNullOrEmpty(sLastTrans)))
                {
                    string sTemp = sLastTrans;
                    string[] sTransValues = sTemp.Split('/');
                    string sDateRaw = sTransValues[DateIndex];
                    int iYear = Convert.ToInt32(sDateRaw.Substring(4, 4));
                    int iMonth = Convert.ToInt32(sDateRaw.Substring(0, 2));
                    int iDay = Convert.ToInt32(sDateRaw.Substring(2, 2));
                    DateTime dtLast = new DateTime(iYear, iMonth, iDay);
                    LastTransDate = string.Format("{0:MMM dd, yyyy}", dtLast);
                    LastTransSequenceNumber = sTransValues[0];
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// True when the text ends with one of the logged-in prompts L&gt;, R&gt; or P&gt;.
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
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Stores the whole poll XML text for SiteID, with the current time, through
        /// stp_InsertPollTransData. The static locker makes concurrent calls from any instance run
        /// one after another, and the finally block releases it even on failure.
        /// </summary>
        public void InsertPollTransData()
        {
            Monitor.Enter(locker);
            Connections cn = new Connections();
            string sConn = Connections._ConnString;
            SqlConnection sqlCon = new SqlConnection(sConn);
            try
            {
                using (sqlCon)
                {
                    // One-second pause before each insert, taken inside the lock.
                    System.Threading.Thread.Sleep(1000);
                    SqlConnection sqlCon1;
                    SqlCommand cmdSql = new SqlCommand();
                    SqlParameter p1;
                    DataSet Daset = new DataSet();

                    sqlCon1 = sqlCon;
                    sqlCon1.Open();
                    cmdSql.Connection = sqlCon1;
                    cmdSql.CommandType = CommandType.StoredProcedure;
                    cmdSql.CommandText = "stp_InsertPollTransData";
                    p1 = new SqlParameter("@TransXML", ImportPollDataOnFailed.ToString());
                    p1.Direction = ParameterDirection.Input;
                    p1.DbType = DbType.String;
                    cmdSql.Parameters.Add(p1);
                    p1 = new SqlParameter("@SiteID", SiteID);
                    p1.Direction = ParameterDirection.Input;
                    p1.DbType = DbType.String;
                    cmdSql.Parameters.Add(p1);
                    p1 = new SqlParameter("@DateTime", DateTime.Now);
                    p1.Direction = ParameterDirection.Input;
                    p1.DbType = DbType.DateTime;
                    cmdSql.Parameters.Add(p1);
                    SqlDataAdapter da = new SqlDataAdapter(cmdSql);
                    // The timeout is in seconds; 150,000,000 leaves the insert with no practical
                    // limit.
                    da.SelectCommand.CommandTimeout = 150000000;
                    da.Fill(Daset);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
                sqlCon.Dispose();
                System.Threading.Monitor.Exit(locker);
            }
        }
        /// <summary>
        /// The same insert for a given writer and site, without taking the static lock.
        /// </summary>
        public void InsertPollTransData(StringWriter stringWriter, string SiteNo)
        {
            try
            {
                SqlConnection sqlCon;
                SqlCommand cmdSql = new SqlCommand();
                SqlParameter p1;
                DataSet Daset = new DataSet();

                sqlCon = new SqlConnection(Connections._ConnString);
                using (sqlCon)
                {
                sqlCon.Open();
                cmdSql.Connection = sqlCon;
                cmdSql.CommandType = CommandType.StoredProcedure;
                cmdSql.CommandText = "stp_InsertPollTransData";
                p1 = new SqlParameter("@TransXML", stringWriter.ToString());
                p1.Direction = ParameterDirection.Input;
                p1.DbType = DbType.String;
                cmdSql.Parameters.Add(p1);
                p1 = new SqlParameter("@SiteID", SiteNo);
                p1.Direction = ParameterDirection.Input;
                p1.DbType = DbType.String;
                cmdSql.Parameters.Add(p1);
                p1 = new SqlParameter("@DateTime", DateTime.Now);
                p1.Direction = ParameterDirection.Input;
                p1.DbType = DbType.DateTime;
                cmdSql.Parameters.Add(p1);
                SqlDataAdapter da = new SqlDataAdapter(cmdSql);
                da.SelectCommand.CommandTimeout = 150000000;
                da.Fill(Daset);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Logs a STAT: line only when SiteID is a positive number. An empty SiteID is skipped, and
        /// non-numeric text throws FormatException.
        /// </summary>
        public void FormatStatusMessage(String sData)
        {
            try
            {
                sData = sStatus + sData;
                if (!(SiteID.Equals(string.Empty)) && Convert.ToInt32(SiteID) > 0)
                {
                    objLog.WriteLog(SiteID, sData);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Logs outgoing text with control characters shown as "(n)"; for example, "HELLO\r\n" is
        /// logged as "SEND: HELLO(13)(10)".
        /// </summary>
        public void FormatSendMessage(String sSiteId, string sData)
        {
            try
            {
                sData = sSend + sData;
                sData = (sData.Replace("\r", sCrAscii).Replace("\n", sLfAscii).Replace(sCmdCtrlC, sCmdCtrlCAscii).Replace(sSTART_STRING, sCtrlAAscii).Replace(sCmdCtrlZ, sCmdCtrlZAscii));
                sData = (sData.Replace(sCmdCtrlY, sCmdCtrlYAscii).Replace(sNumber0, sNumber0Ascii).Replace(sNumber1, sNumber1Ascii));
                sData = sData.Replace(sNumber2, sNumber2Ascii).Replace(sNumber3, sNumber3Ascii).Replace(sNumber4, sNumber4Ascii);
                sData = sData.Replace(sNumber5, sNumber5Ascii).Replace(sNumber6, sNumber6Ascii).Replace(sNumber7, sNumber7Ascii);
                sData = sData.Replace(sNumber8, sNumber8Ascii).Replace(sNumber9, sNumber9Ascii);
                objLog.WriteLog(sSiteId, sData);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Logs received text as one entry per line. An '@' is inserted after every CRLF, control
        /// characters become "(n)", and the text is split on '@'. An '@' sent by the site therefore
        /// also starts a new log entry.
        /// </summary>
        public void FormatRecvMessage(String sSiteId, String sData)
        {
            char[] delimiterChars = { '@' };
            try
            {
                sData = sData.Replace(sCrLf, "\r\n@");
                sData = (sData.Replace("\r", sCrAscii).Replace("\n", sLfAscii).Replace(sCmdCtrlC, sCmdCtrlCAscii).Replace(sSTART_STRING, sCtrlAAscii));
                sData = sData.Replace(sBackSpace, sBackSpaceAscii);
                String[] sTempArray = sData.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sTemp in sTempArray)
                {
                    objLog.WriteLog(sSiteId, sRecv + sTemp);
                }
                // When transaction capture is on, the lines also go to the site's trn file. The
                // SHOW TRANS CF line writes the site id and trims the next line to run from its
                // first letter to just before its first '('. A line ending in '>' writes
                // ***END***. Other non-empty lines are written without (13), (10) and //.
                if (Connections.isPoll_ShTrCf && Server.bisEnabledTrn ==true)
                {
                    foreach (string sTemp in sTempArray)
                    {
                        string sReplacedr = sTemp.Replace(sCrAscii, "").Replace(sLfAscii, "").Replace(sEndofRecord, "");
                        if (sTemp.Length > 11 && sTemp.Contains(sCmdShowTransCf))
                        {
                            objLog.WriteTrnFile(sSiteId, sSiteId);
                            int pos = -1;
                            pos = FSC_ConfigurationIndex(sTempArray[1]);
                            // Because sTempArray[1] is changed during the loop, the trimmed header
                            // text is what gets written when the loop reaches index 1.
                            sTempArray[1] = sTempArray[1].Substring(pos, Convert.ToInt32(sTempArray[1].IndexOf("(")) - pos);
                        }
                        else if (!sTemp.EndsWith(sPrompt) && sReplacedr != "")
                        {
                            objLog.WriteTrnFile(sSiteId, sReplacedr);
                        }
                        else if (sTemp.EndsWith(sPrompt))
                        {
                            objLog.WriteTrnFile(sSiteId, "***END***");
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
        /// Returns the index of the first letter A to Z, in either case, or -1 when there is none.
        /// </summary>
        private int FSC_ConfigurationIndex(string sConFsc)
        {
            int sAlphabetIndex;
            int ReturnVal;
            try
            {
                sAlphabetIndex = -1;
                for (int i = 0; i < sConFsc.Length; i++)
                {
                    if (sConFsc[i].ToString().ToUpper() == "A" || sConFsc[i].ToString().ToUpper() == "B" || sConFsc[i].ToString().ToUpper() == "C" ||
                        sConFsc[i].ToString().ToUpper() == "D" || sConFsc[i].ToString().ToUpper() == "E" || sConFsc[i].ToString().ToUpper() == "F" ||
                        sConFsc[i].ToString().ToUpper() == "G" || sConFsc[i].ToString().ToUpper() == "H" || sConFsc[i].ToString().ToUpper() == "I" ||
                        sConFsc[i].ToString().ToUpper() == "J" || sConFsc[i].ToString().ToUpper() == "K" || sConFsc[i].ToString().ToUpper() == "L" ||
                        sConFsc[i].ToString().ToUpper() == "M" || sConFsc[i].ToString().ToUpper() == "N" || sConFsc[i].ToString().ToUpper() == "O" ||
                        sConFsc[i].ToString().ToUpper() == "P" || sConFsc[i].ToString().ToUpper() == "Q" || sConFsc[i].ToString().ToUpper() == "R" ||
                        sConFsc[i].ToString().ToUpper() == "S" || sConFsc[i].ToString().ToUpper() == "T" || sConFsc[i].ToString().ToUpper() == "U" ||
                        sConFsc[i].ToString().ToUpper() == "V" || sConFsc[i].ToString().ToUpper() == "W" || sConFsc[i].ToString().ToUpper() == "X" ||
                        sConFsc[i].ToString().ToUpper() == "Y" || sConFsc[i].ToString().ToUpper() == "Z")
                    {
                        sAlphabetIndex = i;
                        break;
                    }
                }
                ReturnVal = sAlphabetIndex;
            }
            catch (Exception)
            {
                throw;
            }
            return ReturnVal;
        }
        /// <summary>
        /// Writes an ERRR: line under SiteID. HandleScheduleException calls it after the poll
        /// tables are updated.
        /// </summary>
        public void FormatErrrMessage(String sData)
        {
            try
            {
                objLog.WriteLog(SiteID, sErrr + sData);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Logs the text first, then writes it to CommPort. A write timeout is reported as a lost
        /// connection.
        /// </summary>
        public void SendCommand(String sCommand)
        {
            try
            {
                FormatSendMessage(SiteID, sCommand);
                CommPort.Write(sCommand);
            }
            catch (TimeoutException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The same write, but the log shows ***** in place of the text.
        /// </summary>
        public void SendCommandForPassword(String sCommand)
        {
            try
            {
                FormatSendMessage(SiteID, "*****");
                CommPort.Write(sCommand);
            }
            catch (TimeoutException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Waits for the modem's carrier-detect line, reading and checking any bytes meanwhile so
        /// that failure text ends the wait early. When the TimerControl started with
        /// iCDHoldingTimeout expires, the method throws. The loop polls without sleeping.
        /// </summary>
        public  StringBuilder WaitForCarrierDetect()
        {
            StringBuilder sResult = new StringBuilder();
            TimerControl ti = new TimerControl(iCDHoldingTimeout);
            try
            {
                ti.Enabled = true;

                while (CommPort.CDHolding == false)
                {
                    if (CommPort.BytesToRead > 0)//For G700 we are getting cd holding true, so Still expecting Connect message
                    {
                        sResult.Append(ReadExisting());
                        ThrowException(sResult.ToString()); 
                    }
                    if (ti.Expired)
                    {
                        
                        throw (new Exception("Carrier is not Detected"));
                    }
                }
                // Bytes already waiting when the carrier appears are added to the result before it
                // is logged.
                if (CommPort.BytesToRead > 0) 
                {
                    sResult.Append(ReadExisting());
                }
                FormatRecvMessage(SiteID, sResult.ToString());
            }
            catch (Exception)
            {
                ti.Enabled = false;
                ti = null;
                throw;
            }           
            return sResult;
        }
        /// <summary>
        /// One read plus a failure check; the text is not logged here.
        /// </summary>
        public StringBuilder WaitFor()
        {
            StringBuilder sResult = new StringBuilder();
            try
            {
                sResult.Append(ReadExisting());
                ThrowException(sResult.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResult;
        }
        /// <summary>
        /// Accumulates reads until the whole text ends exactly with sResult (no trimming), checking
        /// for failure text after each read. The full exchange is logged once it matches.
        /// </summary>
        public StringBuilder WaitFor(String sResult)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {
                        sText.Append(ReadExisting());
                        ThrowException(sText.ToString());    
                }
                while (!sText.ToString().EndsWith(sResult));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }
        /// <summary>
        /// Pass-through wait. Before each read it sleeps for the T15000 app setting. While the
        /// trimmed text does not yet end with sResult, it sends a CRLF that is not logged and tries
        /// again.
        /// </summary>
        public StringBuilder WaitForPassThoughPort(String sResult)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                while (true)
                {
                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T15000"].ToString()));
                    sText.Append(ReadExisting());
                    ThrowException(sText.ToString());
                    if (sText.ToString().Trim().EndsWith(sResult))
                    { 
                        break; 
                    }
                    SendCommandForPassThrough(sCrLf);
                }
                FormatRecvMessage(SiteID, sText.ToString()); 
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }
        public void SendCommandForPassThrough(String sCommand)
        {
            try
            {
                CommPort.Write(sCommand);
            }
            catch (TimeoutException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Stops only when the text ends with sResult and not with &lt;NaN&gt;, so a reply ending
        /// in &lt;NaN&gt; keeps it reading.
        /// </summary>
        public StringBuilder WaitForShouldNotEndWithNaN(String sResult)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {
                    sText.Append(ReadExisting());
                    ThrowException(sText.ToString());
                } while (!sText.ToString().EndsWith(sResult) || sText.ToString().EndsWith(sNaN));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }

        /// <summary>
        /// Used for each polled record. It returns at the end of a line (CRLF) or at a '&gt;'
        /// prompt, and skips ThrowException, so record text containing a word such as BUSY does not
        /// stop polling.
        /// </summary>
        public StringBuilder WaitForPollData(String sResult1, String sResult2)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {
                    sText.Append(ReadExisting());
                }
                while (!sText.ToString().EndsWith(sResult1) && !sText.ToString().EndsWith(sResult2));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }

        /// <summary>
        /// Two-ending wait. A doubled BYE echo followed by the prompt is collapsed to "BYE!\r\n",
        /// so SendByeCommand's wait for that ending is met.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {
                    sText.Append(ReadExisting());
                    ThrowException(sText.ToString());
                    if (sText.ToString().Contains("BYE\r\nBYE!\r\n\r\n>"))
                    {
                        sText.Replace("BYE\r\nBYE!\r\n\r\n>", "BYE!\r\n");
                    }
                }
                while (!sText.ToString().EndsWith(sResult1) && !sText.ToString().EndsWith(sResult2));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }
        /// <summary>
        /// Two-ending wait with no failure checks and no BYE handling.
        /// </summary>
        public StringBuilder WaitForModemPoll(String sResult1, String sResult2)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {
                    sText.Append(ReadExisting());
                }
                while (!sText.ToString().EndsWith(sResult1) && !sText.ToString().EndsWith(sResult2));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }
        /// <summary>
        /// Three-ending wait with failure checks and no time limit of its own.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {
                    sText.Append(ReadExisting());
                    ThrowException(sText.ToString());
                }
                while (!sText.ToString().EndsWith(sResult1) && !sText.ToString().EndsWith(sResult2) && !sText.ToString().EndsWith(sResult3));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }
        /// <summary>
        /// The sixth string is matched anywhere in the text; the other five match only as endings.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5, String sResult6)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                do
                {
                    sText.Append(ReadExisting());
                    ThrowException(sText.ToString());
                }
                while (!sText.ToString().EndsWith(sResult1) && !sText.ToString().EndsWith(sResult2) && !sText.ToString().EndsWith(sResult3)
                && !sText.ToString().EndsWith(sResult4) && !sText.ToString().EndsWith(sResult5) && !sText.ToString().Contains(sResult6));
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }
        /// <summary>
        /// Returns the site's defaultconn value from siteconnectinfo. If several rows match it
        /// returns the last one, and if none match it returns an empty string.
        /// </summary>
        public String GetFscType(string sSiteId)
        {
            String sDefaultConn = string.Empty;
            try
            {
                SqlConnection SqlCon = new SqlConnection(Connections._ConnString);
                SqlCon.Open();
                SqlCommand SqlCmd = new SqlCommand("Select  defaultconn  from siteconnectinfo where  siteid =@SiteId", SqlCon);
                SqlCmd.Parameters.AddWithValue("@SiteId", (object)sSiteId ?? string.Empty);
                SqlDataReader sqldr = SqlCmd.ExecuteReader();
                while (sqldr.Read()) { sDefaultConn = sqldr.GetValue(0).ToString(); }
                sqldr.Close();
                SqlCmd.Dispose();
                SqlCon.Close();
            }
            catch (Exception) { throw; }
            return sDefaultConn;
        }
        /// <summary>
        /// Waits for a login prompt, sleeping 5 s before each read. Endings 1 to 5 must close the
        /// text, while 6 and 7 may appear anywhere. For MODEM sites an unmatched read is followed
        /// by an 8 s pause and a CRLF, so each modem round takes at least 13 s.
        /// </summary>
        public StringBuilder WaitForConnection(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5, String sResult6, String sResult7, String sFscType)
        {
            StringBuilder sText = new StringBuilder();
            try
            {
                while (true)
                {
                    Thread.Sleep(5000);
                    sText.Append(ReadExisting());
                    ThrowException(sText.ToString());

                    if (sFscType == "MODEM")
                    {
                        if (sText.ToString().EndsWith(sResult1) || sText.ToString().EndsWith(sResult2) || sText.ToString().EndsWith(sResult3)
                            || sText.ToString().EndsWith(sResult4) || sText.ToString().EndsWith(sResult5) || sText.ToString().Contains(sResult6) || sText.ToString().Contains(sResult7))
                            break;
                        else
                        {
                            Thread.Sleep(8000);
                            SendCommand(sCrLf);
                        }
                    }//Start loop only for MODEM to read possible expected prompts
                    else if (sText.ToString().EndsWith(sResult1) || sText.ToString().EndsWith(sResult2) || sText.ToString().EndsWith(sResult3)
                            || sText.ToString().EndsWith(sResult4) || sText.ToString().EndsWith(sResult5) || sText.ToString().Contains(sResult6) || sText.ToString().Contains(sResult7))
                        break;
                }
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sText;
        }
        /// <summary>
        /// Prompt wait with a TimerControl of 15000. Every T1000 milliseconds it reads if bytes are
        /// waiting, or sends CRLF if not, then checks for failure text. It throws "Took too long in
        /// set prompt" once the timer expires without a match.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5)
        {
            StringBuilder sText = new StringBuilder();
            TimerControl ti = new TimerControl(15000);
            try
            {
                ti.Enabled = true;
                while (true)
                {
                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    if (CommPort.BytesToRead > 0)
                    {
                        sText.Append(ReadExisting());
                    }
                    else
                    {
                        SendCommand(sCrLf);
                    }
                    ThrowException(sText.ToString());
                    // Endings 1 to 4 and ending 5 all end the loop in the same way.
                    if (sText.ToString().EndsWith(sResult1) || sText.ToString().EndsWith(sResult2) || sText.ToString().EndsWith(sResult3) || sText.ToString().EndsWith(sResult4))
                    {
                        break;
                    }
                    else if (sText.ToString().EndsWith(sResult5))
                    {
                        break;
                    }
                    else
                    {
                        if (!ti.Expired)
                        {
                            continue;
                        }
                        else
                        {
                            throw (new Exception("Took too long in set prompt"));
                        }
                    }
                }
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ti = null;
            }
            return sText;
        }
        /// <summary>
        /// Same loop with a TimerControl of 180000 and seven endings, but without failure checks.
        /// </summary>
        public StringBuilder WaitFor(String sResult1, String sResult2, String sResult3, String sResult4, String sResult5, String sResult6, String sResult7)
        {
            StringBuilder sText = new StringBuilder();
            TimerControl ti = new TimerControl(180000);
            try
            {
                ti.Enabled = true;
                while (true)
                {
                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    if (CommPort.BytesToRead > 0)
                    {
                        sText.Append(ReadExisting());
                    }
                    else
                    {
                        SendCommand(sCrLf);
                    }
                    if (sText.ToString().EndsWith(sResult1) || sText.ToString().EndsWith(sResult2) || sText.ToString().EndsWith(sResult3) || sText.ToString().EndsWith(sResult4) || sText.ToString().EndsWith(sResult5) || sText.ToString().EndsWith(sResult6))
                    {
                        break;
                    }
                    else if (sText.ToString().EndsWith(sResult7))
                    {
                        break;
                    }
                    else
                    {
                        if (!ti.Expired)
                        {
                            continue;
                        }
                        else
                        {
                            throw (new Exception("Took too long to respond, so timed out"));
                        }
                    }
                }
                FormatRecvMessage(SiteID, sText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ti = null;
            }
            return sText;
        }
        /// <summary>
        /// Ends the session. It restores the menu if MenuEnabled is set, sends BYE, and waits for
        /// "BYE!" plus CRLF, or CRLF plus $. Gauge-over-modem sites get a "BYE!" result without
        /// waiting.
        /// </summary>
        public StringBuilder SendByeCommand()
        {
            try
            {
                COMFSCMenuEnable();
                SendCommand("BYE" + sCrLf);
                if (IsSiteGuageComModem) { StringBuilder sTemp = new StringBuilder(); return sTemp.Append("BYE!" + sCrLf); }
                 else { return WaitFor("BYE!" + sCrLf, sCrLf + "$"); }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Drops DTR before closing so that a modem hangs up, then closes and disposes CommPort. A
        /// port that is already closed is left alone.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (CommPort.IsOpen)
                {
                    FormatStatusMessage("Port is closed!");
                    CommPort.DtrEnable = false;
                    CommPort.Close();
                    CommPort.Dispose();                   
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Throws "No response from modem" when the input buffer is empty at the moment of the
        /// call; it does not wait for data.
        /// </summary>
        public void CheckDataAvailable()
        {
            try
            {
                if (CommPort.BytesToRead == 0)
                {
                    throw (new Exception("No response from modem"));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the trimmed password one character per write, then CRLF.
        /// </summary>
        public void SendPassword(String sPassword)
        {
            try
            {
                foreach (char ch in sPassword.Trim().ToCharArray())
                {
                    SendCommand(ch.ToString());
                }
                SendCommand(sCrLf);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Saves the card backup text for the site and user through stp_SaveCardBackupXml, sending
        /// the StringBuilder as one string.
        /// </summary>
        public void SaveCardBackupXMLFile(String sSiteId, StringBuilder objXmlString, String sUserId)
        {
            try
            {
                SqlParameter[] sqlParam = new SqlParameter[3];
                sqlParam[0] = new SqlParameter("@vSiteId", sSiteId);
                sqlParam[1] = new SqlParameter("@xBackupFile", objXmlString.ToString());
                sqlParam[2] = new SqlParameter("@vUserId", sUserId);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveCardBackupXml", sqlParam);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Two-digit checksum. It adds up character codes, and whenever the running sum reaches
        /// four digits it drops the first digit and keeps the next three. At the end, a three-digit
        /// sum keeps its last two digits. "ABC" gives 65, 131, 198, so "98". A running 990 plus 'A'
        /// (65) is 1055, which becomes 55. A one-digit result is padded to two characters.
        /// </summary>
        public String CalculateCheckSum(String sInputString)
        {
            int iCheckSum, iLength;
            string ReturnVal, sCheckSum;
            try
            {
                iCheckSum = 0;
                iLength = 0;
                foreach (char ch in sInputString.ToCharArray())
                {
                    iCheckSum = iCheckSum + Convert.ToInt32(ch); //ASCII values of all the characters
                    iLength = iCheckSum.ToString().Length;
                    iCheckSum = iLength > 3 ? Convert.ToInt32(iCheckSum.ToString().Substring(1, 3)) : iCheckSum;    // To make length 3
                }
                iLength = iCheckSum.ToString().Length;
                iCheckSum = iLength > 2 ? Convert.ToInt32(iCheckSum.ToString().Substring(1, 2)) : iCheckSum;  // To make length 2
                sCheckSum = iCheckSum.ToString().PadLeft(2, '0');                                              // To make ASCII sum as 2 chars

                ReturnVal = sCheckSum;
            }
            catch
            {
                throw;
            }
            return ReturnVal;
        }

        /// <summary>
        /// Strips CR and LF, treats the last two characters as the checksum, and compares them with
        /// CalculateCheckSum of everything before them; for "ABC98" the computed 98 matches. Text
        /// shorter than two characters, or a non-numeric tail, throws.
        /// </summary>
        public Boolean IsCheckSumCorrect(String sTransaction)
        {
            int lTempCheckSum, lTempCheckSum1;
            sTransaction = (sTransaction.Replace(sCrLf, string.Empty).Replace("\r", string.Empty));
            try
            {
                lTempCheckSum = Convert.ToInt32(CalculateCheckSum(sTransaction.Substring(0, sTransaction.Length - 2)));
                lTempCheckSum1 = Convert.ToInt32(sTransaction.Substring(sTransaction.Length - 2, 2));
                if (lTempCheckSum > 99 || lTempCheckSum1 > 99)
                {
                    throw (new Exception("Checksum out of range"));
                }
                if (lTempCheckSum == lTempCheckSum1)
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
        /// True when the text, with CR and LF removed, is all printable and ends in one or two
        /// digits directly after a '/', as in "12/34//5" or "12/34//56". Anything else, including
        /// an exception from a short string or a control character, gives false.
        /// </summary>
        public bool IsRecordString(String sTransaction)
        {
            bool ReturnVal = false;
            try
            {
                sTransaction = (sTransaction.Replace(sCrLf, string.Empty).Replace("\r", string.Empty));
                IsNonPrintableCharPresent(sTransaction);
                if (sTransaction.Length >= 1 && Char.IsNumber(Char.Parse(sTransaction.Substring(sTransaction.Length-1, 1))))
                {
                    if (sTransaction.Substring(sTransaction.Length - 2, 1).Equals(sEndofRecord.Substring(0, 1)))
                    { ReturnVal = true; }
                    else if ((Char.IsNumber(Char.Parse(sTransaction.Substring(sTransaction.Length - 2, 1))) && sTransaction.Substring(sTransaction.Length - 3, 1).Equals(sEndofRecord.Substring(0, 1))))
                    { ReturnVal = true; }
                }
            }
            catch (Exception)
            {
                ReturnVal = false;
            }
            return ReturnVal;
        }
        /// <summary>
        /// Removes CR and LF, returns the last character through sRepeatChar, and cuts it off the
        /// record only when it is R or X. An empty record throws.
        /// </summary>
        public void StripSignalCharacter(ref string sRecord, ref string sRepeatChar)
        {
            try
            {
                sRecord = sRecord.Replace(sCrLf, string.Empty).Replace("\r", string.Empty);
                sRepeatChar = sRecord.Substring(sRecord.Length - 1, 1);
                if (sRepeatChar.Equals(CommonClass.sRepeatChar) || sRepeatChar.Equals(sTerminateChar)) { sRecord = sRecord.Substring(0, sRecord.Length - 1); }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Throws "Unknown response received from device" at the first character outside codes 32
        /// to 126.
        /// </summary>
        void IsNonPrintableCharPresent(String sTransaction)
        {
            try
            {
                foreach (char ch in sTransaction.ToCharArray())
                {
                    if ((Convert.ToInt32(ch) < 32) || Convert.ToInt32(ch) >= 127)
                    {
                        throw (new Exception("Unknown response received from device"));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Common Functions
        #region Common Functions
        /// <summary>
        /// Builds a card record from sCode. Each letter names a column whose value is followed by
        /// "//". A 'B' in either case expands to columns 1 to 5, with 3 and 4 as integers and a
        /// single "//" after column 5. The two-digit checksum is appended last. For sCode "AB" the
        /// result is Row["A"] and "//", then the five B values, "//" and the checksum.
        /// </summary>
        public String MakeStringForCard(DataRow Row, string sCode)
        {
            StringBuilder sRow;
            String sCheckSum, sResult;
            try
            {
                sRow = new StringBuilder();
                foreach (char ch in sCode.ToCharArray())
                {
                    if (ch.ToString().ToUpper().Equals("B"))
                    {
                        sRow.Append(Row[1].ToString());                           // Flags
                        sRow.Append(Row[2].ToString());                           // Division Code
                        sRow.Append(Convert.ToInt32(Row[3]).ToString());          // First Rec
                        sRow.Append(Convert.ToInt32(Row[4]).ToString());          // Second Rec
                        sRow.Append(Row[5].ToString() + sEndofRecord);            // Terminator Rec
                    }
                    else
                    {
                        sRow.Append(Row[ch.ToString()].ToString() + sEndofRecord);
                    }
                }
                sCheckSum = CalculateCheckSum(sRow.ToString());
                sRow.Append(sCheckSum);
                sResult = sRow.ToString();
            }
            catch
            {
                throw;
            }
            return sResult;
        }

        /// <summary>
        /// Account version, where 'B' expands to columns 2, 3 and 4 with one "//" after the last.
        /// </summary>
        public String MakeStringForAccount(DataRow Row, string sCode)
        {
            StringBuilder sRow;
            String sCheckSum, sResult;
            try
            {
                sRow = new StringBuilder();
                foreach (char ch in sCode.ToCharArray())
                {
                    if (ch.ToString().ToUpper().Equals("B"))
                    {
                        sRow.Append(Row[2].ToString());                           // First Rec
                        sRow.Append(Row[3].ToString());                           // Second Rec
                        sRow.Append(Row[4].ToString() + sEndofRecord);            // Terminator Rec
                    }
                    else
                    {
                        sRow.Append(Row[ch.ToString()].ToString() + sEndofRecord);
                    }
                }
                sCheckSum = CalculateCheckSum(sRow.ToString());
                sRow.Append(sCheckSum);
                sResult = sRow.ToString();
            }
            catch
            {
                throw;
            }
            return sResult;
        }

        /// <summary>
        /// Delete records use column letters only, with no 'B' expansion.
        /// </summary>
        public String MakeStringForDelete(DataRow Row, string sCode)
        {
            StringBuilder sRow;
            String sCheckSum, sResult;
            try
            {
                sRow = new StringBuilder();
                foreach (char ch in sCode.ToCharArray())
                {
                    sRow.Append(Row[ch.ToString()].ToString() + sEndofRecord);
                }
                sCheckSum = CalculateCheckSum(sRow.ToString());
                sRow.Append(sCheckSum);
                sResult = sRow.ToString();
            }
            catch
            {
                throw;
            }
            return sResult;
        }
        #endregion
        #region Stored procedure calls
        /// <summary>
        /// Takes object so it matches ParameterizedThreadStart and WaitCallback. The argument must
        /// be a SqlParameter[], or the cast throws.
        /// </summary>
        public void UpdateCardStatusAfterFSCUpdated(object obj)
        {
            try
            {
                SqlParameter[] sqlParam = (SqlParameter[])obj;
                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateCardStatusAfterFSCUpdated", sqlParam);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the values of the first two parameters into new SqlParameter objects, because a
        /// SqlParameter that already belongs to one command's collection cannot be added to
        /// another. It waits 200 ms, runs stp_BulkUpdateCardStatusAfterFSCUpdated, and closes the
        /// connection in the finally block.
        /// </summary>
        public void BulkUpdateCardStatusAfterFSCUpdated(object obj)
        {
            SqlConnection sqlCon = new SqlConnection(Connections._ConnString);
            SqlCommand cmdSql = new SqlCommand();
            SqlParameter p1;
            DataSet Daset = new DataSet();
            sqlCon.Open();
            try
            {
                Thread.Sleep(200);
                SqlParameter[] sqlParam = (SqlParameter[])obj;
                
                cmdSql.Connection = sqlCon;
                cmdSql.CommandType = CommandType.StoredProcedure;
                cmdSql.CommandText = "stp_BulkUpdateCardStatusAfterFSCUpdated";
                p1 = new SqlParameter("@vSiteId", sqlParam[0].Value);
                p1.Direction = ParameterDirection.Input;
                p1.DbType = DbType.String;
                cmdSql.Parameters.Add(p1);
                p1 = new SqlParameter("@vCardNumber", sqlParam[1].Value);
                p1.Direction = ParameterDirection.Input;
                p1.DbType = DbType.String;
                cmdSql.Parameters.Add(p1);
                SqlDataAdapter da = new SqlDataAdapter(cmdSql);
                // Command timeout, in seconds.
                da.SelectCommand.CommandTimeout = 1500000;
                da.Fill(Daset);
            }
            catch 
            {
                throw;
            }
            finally
            {
                sqlCon.Close();
            }
            
        }

        /// <summary>
        /// Same pattern for account status, passing the array through unchanged.
        /// </summary>
        public void UpdateAccountStatusAfterFSCUpdated(object obj)
        {
            try
            {
                SqlParameter[] sqlParam = (SqlParameter[])obj;
                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateAccountStatusAfterFSCUpdated", sqlParam);
            }
            catch
            {
                throw;
            }
        }

        public void DeleteFromCardUpdateSite(object obj)
        {
            try
            {
                SqlParameter[] qParamData = (SqlParameter[])obj;
                SqlParameter[] sqlParam = new SqlParameter[2];
                sqlParam[0] = new SqlParameter("@iCardUpdateSiteId", qParamData[0].Value);
                sqlParam[1] = new SqlParameter("@vSiteId", qParamData[1].Value);
                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_DeleteCardUpdateSite", sqlParam);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Site-wide counterpart that saves the backup text through stp_SaveSiteBackupXml.
        /// </summary>
        public void SaveBackupXMLFile(String sSiteId, StringBuilder sXmlFile, String sUserId)
        {
            try
            {
                SqlParameter[] sqlParam = new SqlParameter[3];
                sqlParam[0] = new SqlParameter("@vSiteId", sSiteId);
                sqlParam[1] = new SqlParameter("@xBackupFile", sXmlFile.ToString());
                sqlParam[2] = new SqlParameter("@vUserId", sUserId);
                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveSiteBackupXml", sqlParam);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Polls all transactions from the site into ImportPollDataOnFailed as XML. It writes
        /// TransData and TransSite, syncs on the prompt and sends SHOW TRANS CF. It then reads
        /// record by record, checking the first one with CheckHeader and passing each to
        /// CreateXMLForPolling before asking for the next with CR. The final prompt text goes to
        /// CreateXMLForPolling, and InsertPollTransData stores the XML.
        /// </summary>
        public void DoTransactions()
        {
            StringBuilder sbTemp = new StringBuilder();            
            XmlTextWriter XmlTransactions = new XmlTextWriter(ImportPollDataOnFailed);
            bool bFirstTime = true;
            try
            {
                XmlTransactions.Formatting = System.Xml.Formatting.Indented;
                XmlTransactions.WriteStartDocument();
                XmlTransactions.WriteStartElement("TransData");
                XmlTransactions.WriteStartElement("TransSite");
                XmlTransactions.WriteString(SiteID);
                XmlTransactions.WriteEndElement();
                sbTemp.Remove(0, sbTemp.Length);
                SendCommand(sCr); //Prompt symbol should be seen in read buffer
                WaitFor(sPrompt);

                SendCommand(CommonClass.sCmdShowTransCf + CommonClass.sCrLf);
                while (true)
                {
                    sbTemp.Append(WaitForPollData(CommonClass.sCrLf, CommonClass.sPrompt));
                    // A complete record is one that IsRecordString accepts and that ends with
                    // CRLF. A partial read stays in sbTemp, and the next read is appended to it.
                    if (IsRecordString(sbTemp.ToString()) && sbTemp.ToString().EndsWith(CommonClass.sCrLf))
                    {
                        objConsoleMessage.PrintPollingMessage(sbTemp.ToString());
                        if (bFirstTime && CheckHeader(sbTemp.ToString()))
                            bFirstTime = false;
                        CreateXMLForPolling(XmlTransactions, sbTemp.ToString());
                        sbTemp.Remove(0, sbTemp.Length);
                        // A CR asks the site for the next record.
                        SendCommand(sCr);
                    }
                    else if (sbTemp.ToString().EndsWith(sPrompt) && EndsWithPrompt(sbTemp))
                    {
                        break;
                    }
                }
                objConsoleMessage.PrintPollingMessage(sbTemp.ToString());
                CreateXMLForPolling(XmlTransactions, sbTemp.ToString());
                sbTemp.Remove(0, sbTemp.Length);
                objConsoleMessage.PrintPollingMessage("Polling process done successfully");
                InsertPollTransData();
            }
            catch
            {
                // Once the header has been seen, the end marker is passed in so that
                // CreateXMLForPolling closes TransBody and TransData before the error goes to the
                // caller.
                if (!bFirstTime)
                    CreateXMLForPolling(XmlTransactions, "//" + CommonClass.sCrLf);
                throw;
            }
        }
        /// <summary>
        /// Checks the header record. CRLF becomes '/', the text is split on '/', and the
        /// second-to-last field must contain the letters b, c, d, f, g, h and i, or the method
        /// throws. If that field starts with 'b', dates are field 2 of each record; otherwise they
        /// are field 5.
        /// </summary>
        private bool CheckHeader(String sHeader)
        {
            try
            {
                sHeader = sHeader.Replace(sCrLf, "/").Trim();
                char[] cChar = { '/' };
                String[] sTransOrder = sHeader.Split(cChar, StringSplitOptions.RemoveEmptyEntries);
                sHeader = sTransOrder[sTransOrder.Length - 2];
                if (sHeader.Contains("b") && sHeader.Contains("c") && sHeader.Contains("d") && sHeader.Contains("f")
                     && sHeader.Contains("g") && sHeader.Contains("h") && sHeader.Contains("i"))
                {
                    DateIndex = sHeader.IndexOf('b') == 0 ? 2 : 5;
                    return true;
                }
                else
                {
                    throw new Exception("Invalid FSC transaction header received");
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Clears polled transactions up to the last record read. It sends CLEAR TRANSACTIONS with
        /// LastTransDate and SEQUENCE LastTransSequenceNumber, answers N if the site warns that
        /// bank transactions are unsent and Y otherwise, then waits for the prompt. Without both
        /// values it only prints a message.
        /// </summary>
        public void ClearTransactionsAfterPoll()
        {
            try
            {
                StringBuilder sbTemp = new StringBuilder();
                bool bSkipLastTranasaction = false;
                if (!string.IsNullOrEmpty(LastTransDate) && !string.IsNullOrEmpty(LastTransSequenceNumber))
                {
                    System.Threading.Thread.Sleep(100);
                    SendCommand((CommonClass.sCmdClearTransactions + LastTransDate + CommonClass.sCmdClearTransactionsSequence + LastTransSequenceNumber) + CommonClass.sCrLf);
                    sbTemp = WaitFor(sPrompt, sQuestionMark);
                    objConsoleMessage.PrintPollingMessage(sbTemp.ToString());
                    if (sbTemp.ToString().Contains(sWarning))
                    {
                        SendCommand("N" + CommonClass.sCrLf);
                        bSkipLastTranasaction = true;
                    }
                    else
                    {
                        SendCommand("Y" + CommonClass.sCrLf);
                        bSkipLastTranasaction = false;
                    }
                    sbTemp = WaitFor(sPrompt);
                    objConsoleMessage.PrintPollingMessage(sbTemp.ToString());
                    if (bSkipLastTranasaction)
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
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Turns the site's menu off: sends SET MENU, answers N at the question, then waits for the
        /// prompt.
        /// </summary>
        public void COMFSCMenuDisable()
        {
            try
            {
                SendCommand(sCmdSetMenu + Server.sCrLf);
                WaitFor(sQuestionMark);
                SendCommand(sCmdNo + Server.sCrLf);
                WaitFor(sPrompt);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Turns the menu back on only when MenuEnabled is set. After the menu dialogue it clears
        /// MenuEnabled, so a second call sends nothing.
        /// </summary>
        public void COMFSCMenuEnable()
        {
            try
            {
                if (MenuEnabled)
                {
                    SendCommand(sCmdSetMenu + Server.sCrLf);
                    WaitFor(sQuestionMark);
                    SendCommand(sCmdYes + Server.sCrLf);
                    WaitFor(sReturnKeyPrompt);       
                 COMFSCMenuHandling();
                    // COMFSCMenuHandling has just set MenuEnabled to true, and this line resets
                    // it.
                    MenuEnabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Steps past the menu screens: sends CRLF at the 'RETURN' key screen, waits for CATEGORY:,
        /// sends CRLF again, then waits for '&gt;' and sets MenuEnabled.
        /// </summary>
        public void COMFSCMenuHandling()
        {
            StringBuilder sbTemp = new StringBuilder();
            try
            {
                SendCommand((sCrLf));
                sbTemp = WaitFor((sCategoryPrompt));
                objConsoleMessage.PrintConnectionMessage(sbTemp.ToString());
                SendCommand((sCrLf));
                sbTemp = WaitFor(sPrompt);
                objConsoleMessage.PrintConnectionMessage(sbTemp.ToString());
                MenuEnabled = true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
