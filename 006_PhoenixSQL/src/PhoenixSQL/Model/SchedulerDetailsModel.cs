/*
 * Holds the data-bound state for one scheduled event: list-row values, event settings, schedule
 * fields, weekday and month flags, export filters, poll options, history values and layout flags,
 * mostly kept as strings. Every setter stores its value and then calls OnPropertyChanged. When a
 * handler is attached, OnPropertyChanged keeps NewContent at the Resources.Save text and updates
 * the isSchedulerDetailsSaved and isInitilizeSchedulerViewModel flags, which are reached through
 * schedulerDetailsViewModelcs rather than held on this object. Four layout flags are left out of
 * that unsaved marking. Only two setters do more than store and notify: IsEventExportAll also sets
 * the two export date-enable flags, and EventExecRegIntervel strips non-numeric characters.
 */
using PhoenixSQL.Properties;
using PhoenixSQL.ViewModel;
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// There is no constructor and no validation beyond two setters. Every field therefore starts
    /// at its type default (null strings, false flags), except iseventRetries,
    /// iseventExportStartDate and iseventExportEndDate, which start true.
    /// </summary>
    class SchedulerDetailsModel: INotifyPropertyChanged
    {
        /// <summary>
        /// These back the ListEvent… and ListExecuteEvent properties. All are strings, so any
        /// formatting of IDs, enabled state or due times is up to whoever assigns them.
        /// </summary>
        private string listeventPollID;
        private string listeventName;
        private string listeventEnabled;
        private string listeventNextDue;
        private string listeventLastResult;
        private string listExecuteEvent;
        private bool isPollBtnVisible;
        /// <summary>
        /// Several event settings are stored as two separate strings: a display text and an ID.
        /// This applies to types, link data, site, price zone, account, export status and export
        /// types. Nothing in this class keeps the two halves of a pair in step.
        /// </summary>
        private string eventName;
        private string eventTypes;
        private string eventTypesID;
        private string eventLinkData;
        private string eventLinkDataID;
        private string eventRetries;
        private bool iseventRetries = true;
        private bool iseventEnabled;
        private string eventSite;
        private string eventSiteID;
        private string eventSiteShortName;
        private string eventPriceZoneID;
        private string eventPriceZoneName;
        private string eventReportName;
        private string eventReportFile;
        private string eventReportModuleName;
        private string eventReportType;
        private string eventReportSno;
        private string eventReportCardFilter;
        private string eventAccount;
        private string eventAccountID;
        private string eventExportStatusID;
        private string eventExportStatus;
        private bool iseventFleet;
        private bool iseventExportAll;
        private bool iseventNWTrans;
        private bool iseventManulTrans;
        private string eventExportStartDate;
        private string eventExportEndDate;
        private string eventExportTypes;
        private string eventExportTypesID;
        private string eventLinkPrev;
        private string searchType;
        private bool isAllSiteSelected;
        private bool isSiteSelected;
        private bool isAllPriceZoneSelected;
        private bool isPriceSelected;
        /// <summary>
        /// These hold the schedule as text: the once date, the time, the day and week lists, and
        /// the regular start, until and interval values. Of these, only the interval is cleaned
        /// when it is assigned.
        /// </summary>
        private string eventExecOnceDate;
        private string eventTimeSchedle;
        private string eventDayWeekList;
        private string eventWeekList;
        private string eventDay;
        private string eventExecRegStartDate;
        private string eventExecRegUntillDate;
        private string eventExecRegIntervel;
        /// <summary>
        /// Seven weekday flags come first, then twelve month flags. Each flag is independent, and
        /// nothing here requires any of them to be set.
        /// </summary>
        private bool iseventSunday;
        private bool iseventMonday;
        private bool iseventTuesday;
        private bool iseventWednesday;
        private bool iseventThursday;
        private bool iseventFriday;
        private bool iseventSaturday;
        private bool iseventJanuary;
        private bool iseventFebruary;
        private bool iseventMarch;
        private bool iseventApril;
        private bool iseventMay;
        private bool iseventJune;
        private bool iseventJuly;
        private bool iseventAugust;
        private bool iseventSeptember;
        private bool iseventOctober;
        private bool iseventNovember;
        private bool iseventDecember;
        private bool isSucessfullComplete;
        private bool calMPGBeforeReports;
        private bool updatecrdAftrPoll;
        private bool gaugePollAftrFSC;
        /// <summary>
        /// All history values are strings. HistoryDate and HistoryDate1 have separate backing
        /// fields with no link between them.
        /// </summary>
        private string historySite;
        private string historySiteID;
        private string historyDate;
        private string historyTime;
        private string historyTransPoll;
        private string historyGaugePoll;
        private string historyUpdate;
        private string historyBackup;
        private string historyRestore;
        private string historySysBackup;
        private string historySysResotre;
        private string historyReprice;
        private string historyDate1;
        private bool isEventDataVisible;
        private bool isHistoryVisible;
        private string timeStamp;
        private string newcontent;
        /// <summary>
        /// These back the four flags that OnPropertyChanged leaves out of unsaved marking, plus
        /// IsGridPollOtionsVisible, which is not left out.
        /// </summary>
        private bool isgridParamInfoVisible;
        private bool isGridFreqVisible;
        private bool isGridPollOtionsVisible;
        private bool isExportFilterCriteria;
        private bool isRangeOptions;
        private string fsctype;
        /// <summary>
        /// These back StartingDate and EndingDate. They are separate from eventExportStartDate and
        /// eventExportEndDate, and nothing here copies between the two pairs.
        /// </summary>
        private string eventstartdate;
        private string eventenddate;
        private string variance;
        private string gallons;
        private string eventVarianceTypeName;
        private string eventVarianceTypeID;

        /// <summary>
        /// Like every property in this class, the setter has no equality check. Assigning the
        /// current value again still raises the notification and still runs the unsaved marking in
        /// OnPropertyChanged.
        /// </summary>
        public string VarianceTypeName
        {
            get
            {
                return eventVarianceTypeName;
            }
            set
            {
                eventVarianceTypeName = value;
                OnPropertyChanged("VarianceTypeName");
            }
        }

        public string VarianceTypeID
        {
            get
            {
                return eventVarianceTypeID;
            }
            set
            {
                eventVarianceTypeID = value;
                OnPropertyChanged("VarianceTypeID");
            }
        }

        public string Variance
        {
            get
            {
                return variance;
            }
            set
            {
                variance = value;
                OnPropertyChanged("Variance");
            }
        }

        public string Gallons
        {
            get
            {
                return gallons;
            }
            set
            {
                gallons = value;
                OnPropertyChanged("Gallons");
            }
        }

        /// <summary>
        /// OnPropertyChanged excludes this name, along with IsGridFreqVisible, IsRangeOptions and
        /// IsExportFilterCriteria, so setting it does not itself mark the details unsaved. It still
        /// clears the initialization flag. If NewContent was null, the nested NewContent assignment
        /// marks the details unsaved anyway.
        /// </summary>
        public bool IsGridParamInfoVisible
        {
            get
            {
                return isgridParamInfoVisible;
            }
            set
            {
                isgridParamInfoVisible = value;
                OnPropertyChanged("IsGridParamInfoVisible");
            }
        }

        public bool IsGridFreqVisible
        {
            get
            {
                return isGridFreqVisible;
            }
            set
            {
                isGridFreqVisible = value;
                OnPropertyChanged("IsGridFreqVisible");
            }
        }
        /// <summary>
        /// This flag is not in OnPropertyChanged's exclusion list, unlike IsGridFreqVisible and
        /// IsGridParamInfoVisible. Setting it therefore marks the details unsaved, as a data
        /// property would.
        /// </summary>
        public bool IsGridPollOtionsVisible
        {
            get
            {
                return isGridPollOtionsVisible;
            }
            set
            {
                isGridPollOtionsVisible = value;
                OnPropertyChanged("IsGridPollOtionsVisible");
            }
        }
        public bool IsExportFilterCriteria
        {
            get
            {
                return isExportFilterCriteria;
            }
            set
            {
                isExportFilterCriteria = value;
                OnPropertyChanged("IsExportFilterCriteria");
            }
        }

        public bool IsRangeOptions
        {
            get
            {
                return isRangeOptions;
            }
            set
            {
                isRangeOptions = value;
                OnPropertyChanged("IsRangeOptions");
            }
        }

        /// <summary>
        /// OnPropertyChanged compares this text with Resources.Save. While it holds any other text,
        /// the next change to a non-excluded property outside initialization rewrites it to Save.
        /// Its own notification is exempt from that rewrite, so a non-Save value assigned here
        /// stays until another property changes.
        /// </summary>
        public string NewContent
        {
            get
            {
                return newcontent;
            }
            set
            {
                newcontent = value;
                OnPropertyChanged("NewContent");
            }
        }
        public string ListEventPollID
        {
            get { return listeventPollID; }
            set { listeventPollID = value; OnPropertyChanged("ListEventPollID"); }
        }

        public string ListEventName
        {
            get { return listeventName; }
            set { listeventName = value; OnPropertyChanged("ListEventName"); }
        }

        public string ListEventEnabled
        {
            get { return listeventEnabled; }
            set { listeventEnabled = value; OnPropertyChanged("ListEventEnabled"); }
        }
        public string ListEventNextDue
        {
            get { return listeventNextDue; }
            set { listeventNextDue = value; OnPropertyChanged("ListEventNextDue"); }
        }

        public string ListEventLastResult
        {
            get { return listeventLastResult; }
            set { listeventLastResult = value; OnPropertyChanged("ListEventLastResult"); }
        }
        public string ListExecuteEvent
        {
            get { return listExecuteEvent; }
            set { listExecuteEvent = value; OnPropertyChanged("ListExecuteEvent"); }
        }

        /// <summary>
        /// This flag is not excluded in OnPropertyChanged, so setting it marks the details unsaved
        /// and can reset NewContent.
        /// </summary>
        public bool IsPollBtnVisible
        {
            get
            {
                return isPollBtnVisible;
            }
            set
            {
                isPollBtnVisible = value;
                OnPropertyChanged("IsPollBtnVisible");
            }
        }

        public string EventName
        {
            get { return eventName; }
            set { eventName = value; OnPropertyChanged("EventName"); }
        }

        public string EventTypes
        {
            get { return eventTypes; }
            set { eventTypes = value; OnPropertyChanged("EventTypes"); }
        }

        public string EventTypesID
        {
            get { return eventTypesID; }
            set { eventTypesID = value; OnPropertyChanged("EventTypesID"); }
        }

        public string LinkData
        {
            get { return eventLinkData; }
            set { eventLinkData = value; OnPropertyChanged("LinkData"); }
        }

        public string LinkDataID
        {
            get { return eventLinkDataID; }
            set { eventLinkDataID = value; OnPropertyChanged("LinkDataID"); }
        }

        public string EventRetries
        {
            get { return eventRetries; }
            set { eventRetries = value; OnPropertyChanged("EventRetries"); }
        }

        public bool IsEventRetries
        {
            get { return iseventRetries; }
            set { iseventRetries = value; OnPropertyChanged("IsEventRetries"); }
        }

        public bool IsEventEnabled
        {
            get { return iseventEnabled; }
            set { iseventEnabled = value; OnPropertyChanged("IsEventEnabled"); }
        }

        public string EventSite
        {
            get { return eventSite; }
            set { eventSite = value; OnPropertyChanged("EventSite"); }
        }

        public string EventSiteID
        {
            get { return eventSiteID; }
            set { eventSiteID = value; OnPropertyChanged("EventSiteID"); }
        }
        public string EventSiteShortName
        {
            get { return eventSiteShortName; }
            set { eventSiteShortName = value; OnPropertyChanged("EventSiteShortName"); }
        }

        public string FSCType
        {
            get { return fsctype; }
            set { fsctype = value; OnPropertyChanged("FSCType"); }
        }

        public string EventPriceZoneID
        {
            get { return eventPriceZoneID; }
            set { eventPriceZoneID = value; OnPropertyChanged("EventPriceZoneID"); }
        }

        public string EventPriceZoneName
        {
            get { return eventPriceZoneName; }
            set { eventPriceZoneName = value; OnPropertyChanged("EventPriceZoneName"); }
        }

        /// <summary>
        /// IsAllSiteSelected and IsSiteSelected are independent flags; nothing here clears one when
        /// the other is set. The same holds for IsAllPriceZoneSelected and IsPriceSelected.
        /// </summary>
        public bool IsAllSiteSelected
        {
            get { return isAllSiteSelected; }
            set { isAllSiteSelected = value; OnPropertyChanged("IsAllSiteSelected"); }
        }

        public bool IsSiteSelected
        {
            get { return isSiteSelected; }
            set { isSiteSelected = value; OnPropertyChanged("IsSiteSelected"); }
        }

        public bool IsAllPriceZoneSelected
        {
            get { return isAllPriceZoneSelected; }
            set { isAllPriceZoneSelected = value; OnPropertyChanged("IsAllPriceZoneSelected"); }
        }

        public bool IsPriceSelected
        {
            get { return isPriceSelected; }
            set { isPriceSelected = value; OnPropertyChanged("IsPriceSelected"); }
        }

        public string EventReportName
        {
            get { return eventReportName; }
            set { eventReportName = value; OnPropertyChanged("EventReportName"); }
        }

        public string EventReportFile
        {
            get { return eventReportFile; }
            set { eventReportFile = value; OnPropertyChanged("EventReportFile"); }
        }

        public string EventReportModuleName
        {
            get { return eventReportModuleName; }
            set { eventReportModuleName = value; OnPropertyChanged("EventReportModuleName"); }
        }

        public string EventReportType
        {
            get { return eventReportType; }
            set { eventReportType = value; OnPropertyChanged("EventReportType"); }
        }

        public string EventReportSno
        {
            get { return eventReportSno; }
            set { eventReportSno = value; OnPropertyChanged("EventReportSno"); }
        }

        public string EventReportCardFilter
        {
            get { return eventReportCardFilter; }
            set { eventReportCardFilter = value; OnPropertyChanged("EventReportCardFilter"); }
        }

        public string EventAccount
        {
            get { return eventAccount; }
            set { eventAccount = value; OnPropertyChanged("EventAccount"); }
        }

        public string EventAccountID
        {
            get { return eventAccountID; }
            set { eventAccountID = value; OnPropertyChanged("EventAccountID"); }
        }
        public string EventExportStatus
        {
            get { return eventExportStatus; }
            set { eventExportStatus = value; OnPropertyChanged("EventExportStatus"); }
        }

        public string EventExportStatusID
        {
            get { return eventExportStatusID; }
            set { eventExportStatusID = value; OnPropertyChanged("EventExportStatusID"); }
        }

        public bool IsEventFleet
        {
            get { return iseventFleet; }
            set { iseventFleet = value; OnPropertyChanged("IsEventFleet"); }
        }

        /// <summary>
        /// The setter sets both date-enable flags to the opposite of the new value before raising
        /// its own notification. Example: true makes IseventExportStartDate and
        /// IseventExportEndDate false, and false makes both true. Each of those assignments also
        /// runs through OnPropertyChanged, so one call here raises three notifications and three
        /// rounds of unsaved marking.
        /// </summary>
        public bool IsEventExportAll
        {
            get { return iseventExportAll; }
            set
            {
                iseventExportAll = value;
                if (iseventExportAll)
                {
                    IseventExportStartDate = false;
                    IseventExportEndDate = false;
                }
                else
                {
                    IseventExportStartDate = true;
                    IseventExportEndDate = true;
                }
                OnPropertyChanged("IsEventExportAll");
            }
        }

        public bool IsEventNWTrans
        {
            get { return iseventNWTrans; }
            set { iseventNWTrans = value; OnPropertyChanged("IsEventNWTrans"); }
        }

        public bool IsEventManulTrans
        {
            get { return iseventManulTrans; }
            set { iseventManulTrans = value; OnPropertyChanged("IsEventManulTrans"); }
        }

        public string EventExportStartDate
        {
            get { return eventExportStartDate; }
            set { eventExportStartDate = value; OnPropertyChanged("EventExportStartDate"); }
        }
        /// <summary>
        /// It starts true, which matches IsEventExportAll starting false. Within this class, only
        /// the IsEventExportAll setter changes it.
        /// </summary>
        private bool iseventExportStartDate = true;
        public bool IseventExportStartDate
        {
            get { return iseventExportStartDate; }
            set { iseventExportStartDate = value; OnPropertyChanged("IseventExportStartDate"); }
        }
        public string EventExportEndDate
        {
            get { return eventExportEndDate; }
            set { eventExportEndDate = value; OnPropertyChanged("EventExportEndDate"); }
        }
        /// <summary>
        /// Like the start-date flag, it starts true and is set by the IsEventExportAll setter.
        /// </summary>
        private bool iseventExportEndDate = true;
        public bool IseventExportEndDate
        {
            get { return iseventExportEndDate; }
            set { iseventExportEndDate = value; OnPropertyChanged("IseventExportEndDate"); }
        }

        public string EventExportTypes
        {
            get { return eventExportTypes; }
            set { eventExportTypes = value; OnPropertyChanged("EventExportTypes"); }
        }

        public string EventExportTypesID
        {
            get { return eventExportTypesID; }
            set { eventExportTypesID = value; OnPropertyChanged("EventExportTypesID"); }
        }

        public string EventExecOnceDate
        {
            get { return eventExecOnceDate; }
            set { eventExecOnceDate = value; OnPropertyChanged("EventExecOnceDate"); }
        }

        public string EventTimeSchedle
        {
            get { return eventTimeSchedle; }
            set { eventTimeSchedle = value; OnPropertyChanged("EventTimeSchedle"); }
        }

        public string EventDayWeekList
        {
            get { return eventDayWeekList; }
            set { eventDayWeekList = value; OnPropertyChanged("EventDayWeekList"); }
        }

        public string EventWeekList
        {
            get { return eventWeekList; }
            set { eventWeekList = value; OnPropertyChanged("EventWeekList"); }
        }

        public string EventExecRegStartDate
        {
            get { return eventExecRegStartDate; }
            set { eventExecRegStartDate = value; OnPropertyChanged("EventExecRegStartDate"); }
        }

        public string EventExecRegUntillDate
        {
            get { return eventExecRegUntillDate; }
            set { eventExecRegUntillDate = value; OnPropertyChanged("EventExecRegUntillDate"); }
        }
        /// <summary>
        /// The setter keeps only characters that char.IsNumber accepts, and that includes Unicode
        /// numeric characters beyond 0-9. Example: "1a2b3" becomes "123", and "abc" becomes an
        /// empty string. A null value is stored as null and still notified.
        /// </summary>
        public string EventExecRegIntervel
        {
            get { return eventExecRegIntervel; }
            set
            {
                eventExecRegIntervel = value;
                if (eventExecRegIntervel != null)
                {
                    // The loop walks the string as it was passed in, because foreach captured it
                    // before value was reassigned. Replace removes every copy of a character at
                    // once, so in "a1a" the second 'a' finds nothing left to remove and the result
                    // is "1".
                    foreach (char c in value)
                    {
                        if (!char.IsNumber(c))
                        {
                            value = value.Replace(c.ToString(), "");
                        }
                    }
                    // The raw text stored above is overwritten before the notification, so a
                    // handler only ever reads the cleaned value.
                    eventExecRegIntervel = value;
                }
                OnPropertyChanged("EventExecRegIntervel");
            }
        }

        public string EventDay
        {
            get { return eventDay; }
            set { eventDay = value; OnPropertyChanged("EventDay"); }
        }

        public bool IsEventSunday
        {
            get { return iseventSunday; }
            set { iseventSunday = value; OnPropertyChanged("IsEventSunday"); }
        }

        public bool IsEventMonday
        {
            get { return iseventMonday; }
            set { iseventMonday = value; OnPropertyChanged("IsEventMonday"); }
        }

        public bool IsEventTuesday
        {
            get { return iseventTuesday; }
            set { iseventTuesday = value; OnPropertyChanged("IsEventTuesday"); }
        }

        public bool IsEventWednesday
        {
            get { return iseventWednesday; }
            set { iseventWednesday = value; OnPropertyChanged("IsEventWednesday"); }
        }

        public bool IsEventThursday
        {
            get { return iseventThursday; }
            set { iseventThursday = value; OnPropertyChanged("IsEventThursday"); }
        }

        public bool IsEventFriday
        {
            get { return iseventFriday; }
            set { iseventFriday = value; OnPropertyChanged("IsEventFriday"); }
        }

        public bool IsEventSaturday
        {
            get { return iseventSaturday; }
            set { iseventSaturday = value; OnPropertyChanged("IsEventSaturday"); }
        }

        public bool IsEventJanuary
        {
            get { return iseventJanuary; }
            set { iseventJanuary = value; OnPropertyChanged("IsEventJanuary"); }
        }
        public bool IsEventFebruary
        {
            get { return iseventFebruary; }
            set { iseventFebruary = value; OnPropertyChanged("IsEventFebruary"); }
        }

        public bool IsEventMarch
        {
            get { return iseventMarch; }
            set { iseventMarch = value; OnPropertyChanged("IsEventMarch"); }
        }

        public bool IsEventApril
        {
            get { return iseventApril; }
            set { iseventApril = value; OnPropertyChanged("IsEventApril"); }
        }
        public bool IsEventMay
        {
            get { return iseventMay; }
            set { iseventMay = value; OnPropertyChanged("IsEventMay"); }
        }

        public bool IsEventJune
        {
            get { return iseventJune; }
            set { iseventJune = value; OnPropertyChanged("IsEventJune"); }
        }

        public bool IsEventJuly
        {
            get { return iseventJuly; }
            set { iseventJuly = value; OnPropertyChanged("IsEventJuly"); }
        }

        public bool IsEventAugust
        {
            get { return iseventAugust; }
            set { iseventAugust = value; OnPropertyChanged("IsEventAugust"); }
        }
        public bool IsEventSeptember
        {
            get { return iseventSeptember; }
            set { iseventSeptember = value; OnPropertyChanged("IsEventSeptember"); }
        }

        public bool IsEventOctober
        {
            get { return iseventOctober; }
            set { iseventOctober = value; OnPropertyChanged("IsEventOctober"); }
        }

        public bool IsEventNovember
        {
            get { return iseventNovember; }
            set { iseventNovember = value; OnPropertyChanged("IsEventNovember"); }
        }

        public bool IsEventDecember
        {
            get { return iseventDecember; }
            set { iseventDecember = value; OnPropertyChanged("IsEventDecember"); }
        }

        public string EventLinkPrev
        {
            get { return eventLinkPrev; }
            set { eventLinkPrev = value; OnPropertyChanged("EventLinkPrev"); }
        }

        public bool IsSucessfullComplete
        {
            get { return isSucessfullComplete; }
            set { isSucessfullComplete = value; OnPropertyChanged("IsSucessfullComplete"); }
        }

        public bool CalMPGBeforeReports
        {
            get { return calMPGBeforeReports; }
            set { calMPGBeforeReports = value; OnPropertyChanged("CalMPGBeforeReports"); }
        }

        public bool UpdatecrdAftrPoll
        {
            get { return updatecrdAftrPoll; }
            set { updatecrdAftrPoll = value; OnPropertyChanged("UpdatecrdAftrPoll"); }
        }

        public bool GaugePollAftrFSC
        {
            get { return gaugePollAftrFSC; }
            set { gaugePollAftrFSC = value; OnPropertyChanged("GaugePollAftrFSC"); }
        }

        public string HistorySite
        {
            get { return historySite; }
            set { historySite = value; OnPropertyChanged("HistorySite"); }
        }

        public string HistorySiteID
        {
            get { return historySiteID; }
            set { historySiteID = value; OnPropertyChanged("HistorySiteID"); }
        }

        public string HistoryDate
        {
            get { return historyDate; }
            set { historyDate = value; OnPropertyChanged("HistoryDate"); }
        }

        public string HistoryTime
        {
            get { return historyTime; }
            set { historyTime = value; OnPropertyChanged("HistoryTime"); }
        }
        public string HistoryTransPoll
        {
            get { return historyTransPoll; }
            set { historyTransPoll = value; OnPropertyChanged("HistoryTransPoll"); }
        }

        public string HistoryGaugePoll
        {
            get { return historyGaugePoll; }
            set { historyGaugePoll = value; OnPropertyChanged("HistoryGaugePoll"); }
        }

        public string HistoryUpdate
        {
            get { return historyUpdate; }
            set { historyUpdate = value; OnPropertyChanged("HistoryUpdate"); }
        }

        public string HistoryBackup
        {
            get { return historyBackup; }
            set { historyBackup = value; OnPropertyChanged("HistoryBackup"); }
        }
        public string HistoryRestore
        {
            get { return historyRestore; }
            set { historyRestore = value; OnPropertyChanged("HistoryRestore"); }
        }

        public string HistorySysBackup
        {
            get { return historySysBackup; }
            set { historySysBackup = value; OnPropertyChanged("HistorySysBackup"); }
        }
        public string HistorySysResotre
        {
            get { return historySysResotre; }
            set { historySysResotre = value; OnPropertyChanged("HistorySysResotre"); }
        }

        public string HistoryReprice
        {
            get { return historyReprice; }
            set { historyReprice = value; OnPropertyChanged("HistoryReprice"); }
        }

        public string HistoryDate1
        {
            get { return historyDate1; }
            set { historyDate1 = value; OnPropertyChanged("HistoryDate1"); }
        }

        /// <summary>
        /// Despite being visibility flags, IsEventDataVisible and IsHistoryVisible are not excluded
        /// in OnPropertyChanged. Toggling either one marks the details unsaved.
        /// </summary>
        public bool IsEventDataVisible
        {
            get { return isEventDataVisible; }
            set { isEventDataVisible = value; OnPropertyChanged("IsEventDataVisible"); }
        }

        public bool IsHistoryVisible
        {
            get { return isHistoryVisible; }
            set { isHistoryVisible = value; OnPropertyChanged("IsHistoryVisible"); }
        }

        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; OnPropertyChanged("TimeStamp"); }
        }

        public string SearchType
        {
            get { return searchType; }
            set { searchType = value; OnPropertyChanged("SearchType"); }
        }

        /// <summary>
        /// The notification is raised under the property name StartingDate, not the field name
        /// eventstartdate. Bindings and the exclusion checks in OnPropertyChanged compare against
        /// this name.
        /// </summary>
        public string StartingDate
        {
            get { return eventstartdate; }
            set { eventstartdate = value; OnPropertyChanged("StartingDate"); }
        }

        public string EndingDate
        {
            get { return eventenddate; }
            set { eventenddate = value; OnPropertyChanged("EndingDate"); }
        }

        /// <summary>
        /// OnPropertyChanged does nothing unless at least one handler is attached, and that
        /// includes the flag and NewContent updates. Properties set before any subscriber exists
        /// leave those flags untouched.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter calls this after storing its value. It keeps NewContent at the Save text,
        /// updates the two flags reached through schedulerDetailsViewModelcs, then raises the
        /// event. It can re-enter itself through the NewContent setter, in which case the nested
        /// NewContent notification fires before the outer one.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // A null NewContent is first replaced with the Save text. That assignment
                // re-enters this method for NewContent and takes the else branch, because
                // NewContent now equals Save. The nested call clears the initialization flag and
                // marks the details unsaved before the outer call continues.
                if (NewContent == null)
                {
                    NewContent = Properties.Resources.Save;
                }
                // The first branch needs all of these: NewContent not equal to Save, the
                // initialization flag clear, and a property other than NewContent or the four
                // layout flags. Example: NewContent holds some other text, the flag is false and
                // EventName is set. NewContent is then reset to Save and the details are marked
                // unsaved.
                if (NewContent != Properties.Resources.Save
                    && !schedulerDetailsViewModelcs.isInitilizeSchedulerViewModel
                    && propertyName != "NewContent"
                    && propertyName != "IsGridParamInfoVisible"
                    && propertyName != "IsGridFreqVisible"
                    && propertyName != "IsRangeOptions"
                    && propertyName != "IsExportFilterCriteria"
                    )
                {
                    // This assignment re-enters the method for NewContent. Since NewContent now
                    // equals Save, the nested call goes through the else branch, so the NewContent
                    // notification fires before the one for the property being set.
                    NewContent = Resources.Save;
                    schedulerDetailsViewModelcs.isSchedulerDetailsSaved = false;
                }
                else
                {
                    // Every call that reaches this branch ends initialization. So while NewContent
                    // holds a non-Save text, initialization only keeps the first change from
                    // resetting NewContent; later changes take the first branch.
                    schedulerDetailsViewModelcs.isInitilizeSchedulerViewModel = false;
                    // The flag was just set false, so only the property name decides here. Any
                    // property except the four layout flags marks the details unsaved, including
                    // the first change during initialization. Example: the init flag is true,
                    // NewContent equals Save and EventName is set, so the flag is cleared and
                    // isSchedulerDetailsSaved becomes false.
                    if (!schedulerDetailsViewModelcs.isInitilizeSchedulerViewModel && propertyName != "IsGridParamInfoVisible"
                    && propertyName != "IsGridFreqVisible"
                    && propertyName != "IsRangeOptions"
                    && propertyName != "IsExportFilterCriteria")
                    {
                        schedulerDetailsViewModelcs.isSchedulerDetailsSaved = false;
                    }
                }
                // The event is raised last, so a handler sees the stored value together with the
                // already updated NewContent and save flags.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
