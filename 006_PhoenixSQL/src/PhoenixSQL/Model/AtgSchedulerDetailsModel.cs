/*
 * Holds the bindable state of one scheduler event editor: event identity, site and price-zone
 * choice, report and export options, one-off and recurring schedule settings with day and month
 * flags, settings-tab flags and history columns. Each setter stores its value and then goes
 * through OnPropertyChanged. Besides raising PropertyChanged, that method rewrites NewContent and
 * writes two static flags on AtgSchedulerDetailsViewModel, so an edit here marks the screen
 * unsaved in state shared by every instance. Two setters do more: IsEventExportAll drives the
 * export start and end date flags, and EventExecRegIntervel strips non-numeric characters. Until
 * something subscribes to PropertyChanged, setters only store values; no caption change, flag
 * write or notification happens.
 */
using System;
using System.ComponentModel;
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.Model
{
   /// <summary>
   /// Every property uses one pattern: a private backing field, a getter that returns it, and a
   /// setter that assigns and then calls OnPropertyChanged with the property's own name as a string
   /// literal. Renaming a property means changing that literal too, or bindings stop updating and
   /// the name checks in OnPropertyChanged stop matching. Setters never compare old and new values,
   /// so assigning the same value again still notifies and still marks the details unsaved.
   /// </summary>
   internal class AtgSchedulerDetailsModel : INotifyPropertyChanged
    {

       /// <summary>
       /// IsGridParamInfoVisible and IsGridFreqVisible are the only two names OnPropertyChanged
       /// exempts both from marking the details unsaved and from the NewContent reset, so toggling
       /// them does not dirty the screen.
       /// </summary>
       private bool isgridParamInfoVisible;
       public bool IsGridParamInfoVisible
       {
           get { return isgridParamInfoVisible; }
           set
           {
               isgridParamInfoVisible = value;
               OnPropertyChanged("IsGridParamInfoVisible");
           }
       }

       private bool isGridFreqVisible;
       public bool IsGridFreqVisible
       {
           get { return isGridFreqVisible; }
           set
           {
               isGridFreqVisible = value;
               OnPropertyChanged("IsGridFreqVisible");
           }
       }

       /// <summary>
       /// This flag is not in OnPropertyChanged's exemption list, unlike the two grid flags above,
       /// so toggling it marks the details unsaved and can reset NewContent.
       /// </summary>
       private bool isGridPollOtionsVisible;
       public bool IsGridPollOtionsVisible
       {
           get { return isGridPollOtionsVisible; }
           set
           {
               isGridPollOtionsVisible = value;
               OnPropertyChanged("IsGridPollOtionsVisible");
           }
       }

        /// <summary>
        /// Plain notifying flag; like every non-exempt property, a change sets
        /// AtgSchedulerDetailsViewModel.isAtgSchedulerDetailsSaved to false.
        /// </summary>
        private bool isExportFilterCriteria;
        public bool IsExportFilterCriteria
        {
            get { return isExportFilterCriteria; }
            set
            {
                isExportFilterCriteria = value;
                OnPropertyChanged("IsExportFilterCriteria");
            }
        }

        private bool isRangeOptions;
        public bool IsRangeOptions
        {
            get { return isRangeOptions; }
            set
            {
                isRangeOptions = value;
                OnPropertyChanged("IsRangeOptions");
            }
        }

       /// <summary>
       /// Caption text managed by OnPropertyChanged. The first notification that fires while it is
       /// null seeds it with Properties.Resources.Save, and later edits to other properties set it
       /// back to that resource. Setting it directly never triggers that reset, because its own
       /// name is excluded, but it still clears the saved flag, even when the new text is not the
       /// Save caption.
       /// </summary>
       private string newcontent;
       public string NewContent
       {
           get { return newcontent; }
           set
           {
               newcontent = value;
               OnPropertyChanged("NewContent");
           }
       }


       /// <summary>
       /// The ListEvent* values describe one row of an event list. Enabled and NextDue are strings
       /// rather than bool or DateTime, so their format is whatever the setter's caller supplies.
       /// </summary>
       private string listeventPollID;
       public string ListEventPollID
       {
           get { return listeventPollID; }
           set
           {
               listeventPollID = value;
               OnPropertyChanged("ListEventPollID");
           }
       }

       private string listeventName;
       public string ListEventName 
       {
           get { return listeventName; }
           set
           {
               listeventName = value;
               OnPropertyChanged("ListEventName");
           }
       }

       private string listeventEnabled;
       public string ListEventEnabled 
       {
           get { return listeventEnabled; }
           set
           {
               listeventEnabled = value;
               OnPropertyChanged("ListEventEnabled");
           }
       }

       private string listeventNextDue;
       public string ListEventNextDue
        {
           get { return listeventNextDue; }
           set
           {
               listeventNextDue = value;
               OnPropertyChanged("ListEventNextDue");
           }
        }

       private string listeventLastResult;
       public string ListEventLastResult 
       {
           get { return listeventLastResult; }
           set
           {
               listeventLastResult = value;
               OnPropertyChanged("ListEventLastResult");
           }
       }

       private string listExecuteEvent;
       public string ListExecuteEvent
       {
           get { return listExecuteEvent; }
           set
           {
               listExecuteEvent = value;
               OnPropertyChanged("ListExecuteEvent");
           }
       }

       /// <summary>
       /// Getter and setter are laid out differently from the rest but behave the same way: store,
       /// then notify and mark unsaved.
       /// </summary>
       private bool isPollBtnVisible;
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

       private string eventName;
       public string EventName
       {

           get { return eventName; }
           set
           {
               eventName = value;
               OnPropertyChanged("EventName");
           }
       }

       /// <summary>
       /// EventTypes and EventTypesID, like LinkData/LinkDataID, site, price zone, account, export
       /// status and export type below, keep a display text and its ID as two independent strings.
       /// Nothing here keeps a pair in step, so callers must set both.
       /// </summary>
       private string eventTypes;
       public string EventTypes
       {
           get { return eventTypes; }
           set
           {
               eventTypes = value;
               OnPropertyChanged("EventTypes");
           }
       }

       private string eventTypesID;
       public string EventTypesID
       {
           get { return eventTypesID; }
           set
           {
               eventTypesID = value;
               OnPropertyChanged("EventTypesID");
           }
       }

       /// <summary>
       /// The property and its notification are named LinkData, without the Event prefix its field
       /// carries; bindings must use LinkData.
       /// </summary>
       private string eventLinkData;
       public string LinkData
       {
           get { return eventLinkData; }
           set
           {
               eventLinkData = value;
               OnPropertyChanged("LinkData");
           }
       }

       private string eventLinkDataID;
       public string LinkDataID
       {
           get { return eventLinkDataID; }
           set
           {
               eventLinkDataID = value;
               OnPropertyChanged("LinkDataID");
           }
       }
       
       /// <summary>
       /// Retry count kept as text. Nothing here checks that it is numeric or ties it to
       /// IsEventRetries.
       /// </summary>
       private string eventRetries;
       public string EventRetries
       {
           get { return eventRetries; }
           set
           {
               eventRetries = value;
               OnPropertyChanged("EventRetries");
           }
       }

       /// <summary>
       /// Starts true, while the other event flags start false, so a fresh model reports retries
       /// enabled before anything is set.
       /// </summary>
       private bool iseventRetries = true;
       public bool IsEventRetries
       {
           get { return iseventRetries; }
           set
           {
               iseventRetries = value;               
               OnPropertyChanged("IsEventRetries");
           }
       }

       /// <summary>
       /// Boolean form of the enabled state, separate from the string ListEventEnabled; nothing
       /// copies one into the other.
       /// </summary>
       private bool iseventEnabled;
       public bool IsEventEnabled
       {
           get { return iseventEnabled; }
           set
           {
               iseventEnabled = value;
               OnPropertyChanged("IsEventEnabled");
           }
       }

       

       /// <summary>
       /// Site is carried as three unrelated strings: display text, ID and short name.
       /// </summary>
       private string eventSite;
       public string EventSite 
       {
           get { return eventSite; }
           set
           {
               eventSite = value;
               OnPropertyChanged("EventSite");
           }
       }

       private string eventSiteID;
       public string EventSiteID
       {
           get { return eventSiteID; }
           set
           {
               eventSiteID = value;
               OnPropertyChanged("EventSiteID");
           }
       }

       private string eventSiteShortName;
       public string EventSiteShortName
       {
           get { return eventSiteShortName; }
           set
           {
               eventSiteShortName = value;
               OnPropertyChanged("EventSiteShortName");
           }
       }

       private string eventPriceZoneID;
       public string EventPriceZoneID
       {
           get { return eventPriceZoneID; }
           set
           {
               eventPriceZoneID = value;
               OnPropertyChanged("EventPriceZoneID");
           }
       }

       private string eventPriceZoneName;
       public string EventPriceZoneName
       {
           get { return eventPriceZoneName; }
           set
           {
               eventPriceZoneName = value;
               OnPropertyChanged("EventPriceZoneName");
           }
       }

      /// <summary>
      /// IsAllSiteSelected and IsSiteSelected are independent flags. Nothing here makes them
      /// exclusive, and the same holds for the price-zone pair below.
      /// </summary>
      private bool isAllSiteSelected;
       public bool IsAllSiteSelected
       {
           get { return isAllSiteSelected; }
           set
           {
               isAllSiteSelected = value;
               OnPropertyChanged("IsAllSiteSelected");
           }
       }

       private bool isSiteSelected;
       public bool IsSiteSelected
       {
           get { return isSiteSelected; }
           set
           {
               isSiteSelected = value;
               OnPropertyChanged("IsSiteSelected");
           }
       }

       private bool isAllPriceZoneSelected;
       public bool IsAllPriceZoneSelected
       {
           get { return isAllPriceZoneSelected; }
           set
           {
               isAllPriceZoneSelected = value;
               OnPropertyChanged("IsAllPriceZoneSelected");
           }
       }

       private bool isPriceSelected;
       public bool IsPriceSelected
       {
           get { return isPriceSelected; }
           set
           {
               isPriceSelected = value;
               OnPropertyChanged("IsPriceSelected");
           }
       }

       #region Report Schedular Edit fields

       /// <summary>
       /// Report fields are all strings, including EventReportSno; no parsing or validation happens
       /// here.
       /// </summary>
       private string eventReportName;
       public string EventReportName
       {
           get { return eventReportName; }
           set
           {
               eventReportName = value;
               OnPropertyChanged("EventReportName");
           }
       }

       private string eventReportFile;
       public string EventReportFile
       {
           get { return eventReportFile; }
           set
           {
               eventReportFile = value;
               OnPropertyChanged("EventReportFile");
           }
       }

       private string eventReportModuleName;
       public string EventReportModuleName
       {
           get { return eventReportModuleName; }
           set
           {
               eventReportModuleName = value;
               OnPropertyChanged("EventReportModuleName");
           }
       }

       private string eventReportType;
       public string EventReportType
       {
           get { return eventReportType; }
           set
           {
               eventReportType = value;
               OnPropertyChanged("EventReportType");
           }
       }

       private string eventReportSno;
       public string EventReportSno
       {
           get { return eventReportSno; }
           set
           {
               eventReportSno = value;
               OnPropertyChanged("EventReportSno");
           }
       }

       private string eventReportCardFilter;
       public string EventReportCardFilter
       {
           get { return eventReportCardFilter; }
           set
           {
               eventReportCardFilter = value;
               OnPropertyChanged("EventReportCardFilter");
           }
       }

       private string eventAccount;
       public string EventAccount
       {
           get { return eventAccount; }
           set
           {
               eventAccount = value;
               OnPropertyChanged("EventAccount");
           }
       }

       private string eventAccountID;
       public string EventAccountID
       {
           get { return eventAccountID; }
           set
           {
               eventAccountID = value;
               OnPropertyChanged("EventAccountID");
           }
       }

       private string eventExportStatusID;
       public string EventExportStatusID
       {
           get { return eventExportStatusID; }
           set
           {
               eventExportStatusID = value;
               OnPropertyChanged("EventExportStatusID");
           }
       }
       private string eventExportStatus;
       public string EventExportStatus
       {
           get { return eventExportStatus; }
           set
           {
               eventExportStatus = value;
               OnPropertyChanged("EventExportStatus");
           }
       }

       /// <summary>
       /// IsEventFleet, IsEventNWTrans and IsEventManulTrans are independent flags with no mutual
       /// exclusion in this class.
       /// </summary>
       private bool iseventFleet;
       public bool IsEventFleet
       {
           get { return iseventFleet; }
           set
           {
               iseventFleet = value;
               OnPropertyChanged("IsEventFleet");
           }
       }
       /// <summary>
       /// Backing fields for IseventExportStartDate and IseventExportEndDate, declared away from
       /// their properties. They start true, which is the state the IsEventExportAll setter
       /// produces for false, that setter's starting value.
       /// </summary>
       private bool iseventExportStartDate = true;
       private bool iseventExportEndDate = true;

       private bool iseventExportAll;
       /// <summary>
       /// Export-all switch that also enables or disables both export date inputs whenever it is
       /// assigned.
       /// </summary>
       public bool IsEventExportAll
       {
           get { return iseventExportAll; }
           set
           {
               // The field is stored before the date flags are changed, so a handler that reads
               // IsEventExportAll during their notifications already sees the new value.
               iseventExportAll = value;

                   // Example: setting true assigns false to IseventExportStartDate and then
                   // IseventExportEndDate, and each raises its own notification;
                   // IsEventExportAll's notification comes last. Setting false makes both true
                   // again.
                   if (iseventExportAll == true)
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

       private bool iseventNWTrans;
       public bool IsEventNWTrans
       {
           get { return iseventNWTrans; }
           set
           {
               iseventNWTrans = value;
               OnPropertyChanged("IsEventNWTrans");
           }
       }

       private bool iseventManulTrans;
       public bool IsEventManulTrans
       {
           get { return iseventManulTrans; }
           set
           {
               iseventManulTrans = value;
               OnPropertyChanged("IsEventManulTrans");
           }
       }

       /// <summary>
       /// Dates are held as strings. Nothing here parses them or checks that the end date follows
       /// the start date.
       /// </summary>
       private string eventExportStartDate;
       public string EventExportStartDate
       {
           get { return eventExportStartDate; }
           set
           {
               eventExportStartDate = value;
               OnPropertyChanged("EventExportStartDate");
           }
       }
       /// <summary>
       /// The setter is public, so the flag can be changed apart from IsEventExportAll, but the
       /// next assignment to IsEventExportAll overwrites it.
       /// </summary>
       public bool IseventExportStartDate
       {
           get { return iseventExportStartDate; }
           set
           {
               iseventExportStartDate = value;
               OnPropertyChanged("IseventExportStartDate");
           }
       }
       private string eventExportEndDate;
       public string EventExportEndDate
       {
           get { return eventExportEndDate; }
           set
           {
               eventExportEndDate = value;
               OnPropertyChanged("EventExportEndDate");
           }
       }

       public bool IseventExportEndDate
       {
           get { return iseventExportEndDate; }
           set
           {
               iseventExportEndDate = value;
               OnPropertyChanged("IseventExportEndDate");
           }
       }

       private string eventExportTypes;
       public string EventExportTypes
       {
           get { return eventExportTypes; }
           set
           {
               eventExportTypes = value;
               OnPropertyChanged("EventExportTypes");
           }
       }

       private string eventExportTypesID;
       public string EventExportTypesID
       {
           get { return eventExportTypesID; }
           set
           {
               eventExportTypesID = value;
               OnPropertyChanged("EventExportTypesID");
           }
       }
       #endregion

       /// <summary>
       /// Schedule fields for one-off and recurring runs are plain strings, stored as given without
       /// parsing.
       /// </summary>
       private string eventExecOnceDate;
       public string EventExecOnceDate
       {
           get { return eventExecOnceDate; }
           set
           {
               eventExecOnceDate = value;
               OnPropertyChanged("EventExecOnceDate");
           }
       }

       private string eventTimeSchedle;
       public string EventTimeSchedle
       {
           get { return eventTimeSchedle; }
           set
           {
               eventTimeSchedle = value;
               OnPropertyChanged("EventTimeSchedle");
           }
       }

       private string eventDayWeekList;
       public string EventDayWeekList
       {
           get { return eventDayWeekList; }
           set
           {
               eventDayWeekList = value;
               OnPropertyChanged("EventDayWeekList");
           }
       }

       private string eventWeekList;
       public string EventWeekList
       {
           get { return eventWeekList; }
           set
           {
               eventWeekList = value;
               OnPropertyChanged("EventWeekList");
           }
       }

       private string eventExecRegStartDate;
       public string EventExecRegStartDate
       {
           get { return eventExecRegStartDate; }
           set
           {
               eventExecRegStartDate = value;
               OnPropertyChanged("EventExecRegStartDate");
           }
       }

       /// <summary>
       /// No check here that the until date falls after EventExecRegStartDate.
       /// </summary>
       private string eventExecRegUntillDate;
       public string EventExecRegUntillDate
       {
           get { return eventExecRegUntillDate; }
           set
           {
               eventExecRegUntillDate = value;
               OnPropertyChanged("EventExecRegUntillDate");
           }
       }

       /// <summary>
       /// Interval text that is cut down to numeric characters on every set.
       /// </summary>
       private string eventExecRegIntervel;
       public string EventExecRegIntervel
       {
           get { return eventExecRegIntervel; }
           set
           {
               // The raw value is stored first so that the null test below can read the field.
               // Null is kept as null and still notified.
               eventExecRegIntervel = value;

               if (eventExecRegIntervel != null)
               {
                   // foreach walks the string that value held when the loop began, even though
                   // value is reassigned inside it. Replace removes every copy of a character at
                   // once, so later duplicates of an already stripped character change nothing.
                   foreach (char c in value)
                   {
                       // char.IsNumber accepts any Unicode numeric character, not only 0-9, so a
                       // character such as '½' survives. Signs and decimal separators do not: "15
                       // min" becomes "15", "-2.5" becomes "25", and "abc" becomes "".
                       if (!char.IsNumber(c))
                       {
                           value = value.Replace(c.ToString(), "");
                       }
                   }

                   // The cleaned value replaces the raw one before the single notification, so
                   // listeners only ever see the digits-only text.
                   eventExecRegIntervel = value;
               }
               OnPropertyChanged("EventExecRegIntervel");
           }
       }

       private string eventDay;
       public string EventDay
       {
           get { return eventDay; }
           set
           {
               eventDay = value;
               OnPropertyChanged("EventDay");
           }
       }

       /// <summary>
       /// Seven independent weekday flags. Nothing requires at least one to be set, and each change
       /// notifies and marks unsaved on its own.
       /// </summary>
       private bool iseventSunday;
       public bool IsEventSunday
       {
           get { return iseventSunday; }
           set
           {
               iseventSunday = value;
               OnPropertyChanged("IsEventSunday");
           }
       }

       private bool iseventMonday;
       public bool IsEventMonday
       {
           get { return iseventMonday; }
           set
           {
               iseventMonday = value;
               OnPropertyChanged("IsEventMonday");
           }
       }

       private bool iseventTuesday;
       public bool IsEventTuesday
       {
           get { return iseventTuesday; }
           set
           {
               iseventTuesday = value;
               OnPropertyChanged("IsEventTuesday");
           }
       }

       private bool iseventWednesday;
       public bool IsEventWednesday
       {
           get { return iseventWednesday; }
           set
           {
               iseventWednesday = value;
               OnPropertyChanged("IsEventWednesday");
           }
       }

       private bool iseventThursday;
       public bool IsEventThursday
       {
           get { return iseventThursday; }
           set
           {
               iseventThursday = value;
               OnPropertyChanged("IsEventThursday");
           }
       }

       private bool iseventFriday;
       public bool IsEventFriday
       {
           get { return iseventFriday; }
           set
           {
               iseventFriday = value;
               OnPropertyChanged("IsEventFriday");
           }
       }

       private bool iseventSaturday;
       public bool IsEventSaturday
       {
           get { return iseventSaturday; }
           set
           {
               iseventSaturday = value;
               OnPropertyChanged("IsEventSaturday");
           }
       }

       /// <summary>
       /// Twelve independent month flags with the same rules as the weekday flags.
       /// </summary>
       private bool iseventJanuary;
       public bool IsEventJanuary
       {
           get { return iseventJanuary; }
           set
           {
               iseventJanuary = value;
               OnPropertyChanged("IsEventJanuary");
           }
       }

       private bool iseventFebruary;
       public bool IsEventFebruary
       {
           get { return iseventFebruary; }
           set
           {
               iseventFebruary = value;
               OnPropertyChanged("IsEventFebruary");
           }
       }

       private bool iseventMarch;
       public bool IsEventMarch
       {
           get { return iseventMarch; }
           set
           {
               iseventMarch = value;
               OnPropertyChanged("IsEventMarch");
           }
       }

       private bool iseventApril;
       public bool IsEventApril
       {
           get { return iseventApril; }
           set
           {
               iseventApril = value;
               OnPropertyChanged("IsEventApril");
           }
       }

       private bool iseventMay;
       public bool IsEventMay
       {
           get { return iseventMay; }
           set
           {
               iseventMay = value;
               OnPropertyChanged("IsEventMay");
           }
       }

       private bool iseventJune;
       public bool IsEventJune
       {
           get { return iseventJune; }
           set
           {
               iseventJune = value;
               OnPropertyChanged("IsEventJune");
           }
       }

       private bool iseventJuly;
       public bool IsEventJuly
       {
           get { return iseventJuly; }
           set
           {
               iseventJuly = value;
               OnPropertyChanged("IsEventJuly");
           }
       }

       private bool iseventAugust;
       public bool IsEventAugust
       {
           get { return iseventAugust; }
           set
           {
               iseventAugust = value;
               OnPropertyChanged("IsEventAugust");
           }
       }

       private bool iseventSeptember;
       public bool IsEventSeptember
       {
           get { return iseventSeptember; }
           set
           {
               iseventSeptember = value;
               OnPropertyChanged("IsEventSeptember");
           }

       }

       private bool iseventOctober;
       public bool IsEventOctober
       {
           get { return iseventOctober; }
           set
           {
               iseventOctober = value;
               OnPropertyChanged("IsEventOctober");
           }
       }

       private bool iseventNovember;
       public bool IsEventNovember
       {
           get { return iseventNovember; }
           set
           {
               iseventNovember = value;
               OnPropertyChanged("IsEventNovember");
           }
       }

       private bool iseventDecember;
       public bool IsEventDecember
       {
           get { return iseventDecember; }
           set
           {
               iseventDecember = value;
               OnPropertyChanged("IsEventDecember");
           }
       }

       private string eventLinkPrev;
       public string EventLinkPrev
       {
           get { return eventLinkPrev; }
           set
           {
               eventLinkPrev = value;
               OnPropertyChanged("EventLinkPrev");
           }
       }

       private bool isSucessfullComplete;
       public bool IsSucessfullComplete
       {
           get { return isSucessfullComplete; }
           set
           {
               isSucessfullComplete = value;
               OnPropertyChanged("IsSucessfullComplete");
           }
       }

       #region Settings Tab fields
       /// <summary>
       /// Settings-tab flags; they take part in unsaved tracking like any other non-exempt
       /// property.
       /// </summary>
       private bool calMPGBeforeReports;
       public bool CalMPGBeforeReports
       {
           get { return calMPGBeforeReports; }
           set
           {
               calMPGBeforeReports = value;
               OnPropertyChanged("CalMPGBeforeReports");
           }
       }

       private bool updatecrdAftrPoll;
       public bool UpdatecrdAftrPoll
       {
           get { return updatecrdAftrPoll; }
           set
           {
               updatecrdAftrPoll = value;
               OnPropertyChanged("UpdatecrdAftrPoll");
           }
       }

       private bool gaugePollAftrFSC;
       public bool GaugePollAftrFSC
       {
           get { return gaugePollAftrFSC; }
           set
           {
               gaugePollAftrFSC = value;
               OnPropertyChanged("GaugePollAftrFSC");
           }
       }
       #endregion

       #region History Tab fields
       /// <summary>
       /// History columns are all strings. HistorySite and HistorySiteID form another
       /// display-and-ID pair that nothing keeps in step.
       /// </summary>
       private string historySite;
       public string HistorySite
       {
           get { return historySite; }
           set
           {
               historySite = value;
               OnPropertyChanged("HistorySite");
           }
       }

       private string historySiteID;
       public string HistorySiteID
       {
           get { return historySiteID; }
           set
           {
               historySiteID = value;
               OnPropertyChanged("HistorySiteID");
           }
       }

       private string historyDate;
       public string HistoryDate
       {
           get { return historyDate; }
           set
           {
               historyDate = value;
               OnPropertyChanged("HistoryDate");
           }
       }

       private string historyTime;
       public string HistoryTime
       {
           get { return historyTime; }
           set
           {
               historyTime = value;
               OnPropertyChanged("HistoryTime");
           }
       }

       private string historyTransPoll;
       public string HistoryTransPoll
       {
           get { return historyTransPoll; }
           set
           {
               historyTransPoll = value;
               OnPropertyChanged("HistoryTransPoll");
           }
       }

       private string historyGaugePoll;
       public string HistoryGaugePoll
       {
           get { return historyGaugePoll; }
           set
           {
               historyGaugePoll = value;
               OnPropertyChanged("HistoryGaugePoll");
           }
       }

       private string historyUpdate;
       public string HistoryUpdate
       {
           get { return historyUpdate; }
           set
           {
               historyUpdate = value;
               OnPropertyChanged("HistoryUpdate");
           }
       }

       private string historyBackup;
       public string HistoryBackup
       {

           get { return historyBackup; }
           set
           {
               historyBackup = value;
               OnPropertyChanged("HistoryBackup");
           }
       }

       private string historyRestore;
       public string HistoryRestore
       {
           get { return historyRestore; }
           set
           {
               historyRestore = value;
               OnPropertyChanged("HistoryRestore");
           }
       }

       private string historySysBackup;
       public string HistorySysBackup
       {
           get { return historySysBackup; }
           set
           {
               historySysBackup = value;
               OnPropertyChanged("HistorySysBackup");
           }
       }

       private string historySysResotre;
       public string HistorySysResotre
       {
           get { return historySysResotre; }
           set
           {
               historySysResotre = value;
               OnPropertyChanged("HistorySysResotre");
           }
       }

       private string historyReprice;
       public string HistoryReprice
       {
           get { return historyReprice; }
           set
           {
               historyReprice = value;
               OnPropertyChanged("HistoryReprice");
           }
       }

       /// <summary>
       /// Separate from HistoryDate; the two are never copied into each other.
       /// </summary>
       private string historyDate1;
       public string HistoryDate1
       {
           get { return historyDate1; }
           set
           {
               historyDate1 = value;
               OnPropertyChanged("HistoryDate1");
           }
       }

       /// <summary>
       /// IsEventDataVisible and IsHistoryVisible are independent flags, not one toggle. Unlike the
       /// two exempt grid flags, changing either one marks the details unsaved.
       /// </summary>
       private bool isEventDataVisible;
       public bool IsEventDataVisible
       {
           get { return isEventDataVisible; }
           set
           {
               isEventDataVisible = value;
               OnPropertyChanged("IsEventDataVisible");
           }
       }

       private bool isHistoryVisible;
       public bool IsHistoryVisible
       {
           get { return isHistoryVisible; }
           set
           {
               isHistoryVisible = value;
               OnPropertyChanged("IsHistoryVisible");
           }
       }

       #endregion

       private string timeStamp;
       public string TimeStamp
       {
           get { return timeStamp; }
           set
           {
               timeStamp = value;
               OnPropertyChanged("TimeStamp");
           }
       }

       private string searchType;
       public string SearchType
       {
           get { return searchType; }
           set
           {
               searchType = value;
               OnPropertyChanged("SearchType");
           }
       }

       /// <summary>
       /// Raised once per setter call, after any nested notifications the same call causes.
       /// </summary>
       public event PropertyChangedEventHandler PropertyChanged;
       /// <summary>
       /// Central hook for every setter. It keeps NewContent showing the Save caption after edits
       /// and clears the static saved flag on AtgSchedulerDetailsViewModel for every property name
       /// except IsGridParamInfoVisible and IsGridFreqVisible. It reads and clears that type's
       /// static initializing flag, so all instances share one initialization window.
       /// </summary>
       private void OnPropertyChanged(string propertyName)
       {
           // With no subscriber the whole body is skipped. The setter has already stored the
           // value, but no caption reset, flag write or notification happens.
           if (PropertyChanged != null)
           {
               // Seeding NewContent calls its setter, which re-enters this method for
               // "NewContent". There NewContent already equals Save, so the inner call takes the
               // else branch, clears the initializing flag, marks unsaved and raises NewContent's
               // notification before the outer call goes on.
               if (NewContent == null)
               {
                   NewContent = Properties.Resources.Save;
               }
               // The reset runs only when the caption differs from Save, the view model is not
               // initializing, and the property is neither NewContent nor one of the two grid
               // flags. Without the NewContent exclusion, assigning any other caption would be
               // overwritten with Save at once.
               if ((NewContent != Properties.Resources.Save) && (!AtgSchedulerDetailsViewModel.isInitilizeAtgSchedulerViewModel) && (propertyName != "NewContent") && (propertyName != "IsGridParamInfoVisible") && propertyName != "IsGridFreqVisible")
               {
                   // Example: NewContent holds any text other than the Save resource and EventName
                   // is set. NewContent becomes Save and raises its own notification through the
                   // nested call, the saved flag is cleared, and then EventName's notification
                   // follows.
                   NewContent = Properties.Resources.Save;
                   AtgSchedulerDetailsViewModel.isAtgSchedulerDetailsSaved = false;
               }
               else
               {
                   // Every call that reaches this branch clears the shared initializing flag.
                   // While the flag is set, the first notification is the one that uses it up and
                   // skips the caption reset; later ones are no longer protected.
                   AtgSchedulerDetailsViewModel.isInitilizeAtgSchedulerViewModel = false;
                   // The flag was just cleared, so this test depends only on the property name.
                   // Every name except the two grid flags marks unsaved here, including NewContent
                   // itself and the call made while initializing; initialization protects the
                   // caption, not the saved flag.
                   if ((!AtgSchedulerDetailsViewModel.isInitilizeAtgSchedulerViewModel) && (propertyName != "IsGridParamInfoVisible") && propertyName != "IsGridFreqVisible")
                   {
                       AtgSchedulerDetailsViewModel.isAtgSchedulerDetailsSaved = false;
                   }
               }

               // Raised after the flags are updated, so a handler that reads
               // isAtgSchedulerDetailsSaved already sees the result of this change.
               PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
           }
       }
    }
}
