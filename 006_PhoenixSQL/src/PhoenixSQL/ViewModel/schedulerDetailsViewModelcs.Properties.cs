/*
 * Exposes the bindable state of the scheduler details screen: lookup lists for combo boxes, the
 * currently selected items, and flags that show, hide or enable parts of the form. Most setters
 * store the value and call InvokePropertyChanged with the property's name; where a setter writes
 * other fields directly, it raises their names itself. Many selection setters share one dirty rule
 * built on SchedulerDetailsModel.NewContent, isInitilizeSchedulerViewModel and
 * isSchedulerDetailsSaved: while the init flag is set, one change clears it instead of marking the
 * details unsaved. Other setters drive loading and layout: choosing a scheduler row reloads its
 * data, the event type decides which section shows, and the schedule type decides whether week or
 * month pickers appear. Several setters catch exceptions and write them to the XML exception log
 * so they do not reach the binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PhoenixSQL.ViewModel;
using PhoenixSQL.Model;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.ComponentModel;
using System.Windows;
using PhoenixSQL.Data;
using PhoenixSQL.Common;

namespace PhoenixSQL.ViewModel
{
    partial class schedulerDetailsViewModelcs : INotifyPropertyChanged
    {

        #region Properties

        /// <summary>
        /// Get or set value for Event schecdule is LinkEvent enable
        /// </summary>
        public bool IsLinkEvent
        {
            get
            {
                return isLinkEvent;
            }
            // Setting true switches the schedule into linked-event mode. Setting false changes
            // only the stored flag and does not re-enable the regular or once options. The six
            // notifications at the end are raised in both cases.
            set
            {
                isLinkEvent = value;
                // The mode and visibility flags are written straight to their fields rather than
                // through their properties, which is why their names are raised by hand at the end
                // of the setter.
                if (isLinkEvent)
                {
                    isLinkEventEnable = true;
                    isExecuteRegularEnable = false;
                    isExecuteOnceEnable = false;
                    isWeekVisible = false;
                    isMonthVisible = false;
                    IsEventExecRegIntervel = true;
                    // The execute-once date is cleared so no once-only date stays in the model
                    // while the schedule is linked to another event.
                    SchedulerDetailsModel.EventExecOnceDate = string.Empty;

                    // With a null or empty schedule list, the current schedule selection is left
                    // as it is and the rest of the switch still runs.
                    if (event_Schedules != null && event_Schedules.Count > 0)
                    {
                        // Assigning the property runs the SelectedEventSchedules setter. That
                        // setter recomputes week and month visibility from the first entry's
                        // EventTimeSchedle and may mark the details unsaved. For example, a first
                        // entry of "Weeks" sets isWeekVisible back to true after the line above
                        // cleared it.
                        SelectedEventSchedules =  event_Schedules.FirstOrDefault();
                    }

                    // The regular interval and its start and until dates are cleared after the
                    // schedule selection, so values from the regular mode do not remain in the
                    // model.
                    SchedulerDetailsModel.EventExecRegIntervel = string.Empty;
                    SchedulerDetailsModel.EventExecRegStartDate = string.Empty;
                    SchedulerDetailsModel.EventExecRegUntillDate = string.Empty;
                    // The link-event list is loaded last, with argument 0, once the model fields
                    // above have been cleared.
                    LoadLinkToEvents(0);

                }
                InvokePropertyChanged("IsLinkEvent");
                InvokePropertyChanged("IsExecuteOnceEnable");
                InvokePropertyChanged("IsExecuteRegularEnable");
                InvokePropertyChanged("IsLinkEventEnable");
                InvokePropertyChanged("IsWeekVisible");
                InvokePropertyChanged("IsMonthVisible");
            }

        }

        /// <summary>
        ///Get or set value for Event schecdule is “ExecuteOnce Date” enabled
        /// </summary>
        public bool IsExecuteOnceEnable
        {
            get
            {
                return isExecuteOnceEnable;
            }
            set
            {

                isExecuteOnceEnable = value;
                InvokePropertyChanged("IsExecuteOnceEnable");
            }
        }

        /// <summary>
        ///Get or set value for Event schecdule is “ExecuteRegular” enabled
        /// </summary>
        public bool IsExecuteRegularEnable
        {
            get
            {
                return isExecuteRegularEnable;
            }
            set
            {
                isExecuteRegularEnable = value;
                InvokePropertyChanged("IsExecuteRegularEnable");
            }
        }

        /// <summary>
        /// Get or Set is link btn to Event control
        /// </summary>
        public bool IsOptLinkEventEnables
        {
            get { return isOptLinkEventEnables; }
            // SelectedEventType sets this true only for the "Print Report" event type and false
            // for every other branch.
            set
            {
                isOptLinkEventEnables = value;
                InvokePropertyChanged("IsOptLinkEventEnables");
            }
        }

        /// <summary>
        ///Get or set is LinkEvent Enable
        /// </summary>
        public bool IsLinkEventEnable
        {
            get
            {
                return isLinkEventEnable;
            }
            // IsLinkEvent turns this on. SelectedEventType turns it off for every event type
            // except "Print Report", which leaves its previous value in place.
            set
            {
                isLinkEventEnable = value;
                InvokePropertyChanged("IsLinkEventEnable");
            }
        }

        /// <summary>
        /// Starts as an empty string, so DeleteBtnContent returns empty until it is assigned.
        /// </summary>
        private string deletebtnContent = string.Empty;
        /// <summary>
        /// Delete button content
        /// </summary>
        public string DeleteBtnContent
        {
            get { return deletebtnContent; }
            set
            {
                deletebtnContent = value;
                InvokePropertyChanged("DeleteBtnContent");
            }
        }

        /// <summary>
        ///Get or Set value for Search
        /// </summary>
        public string SearchFilter
        {
            get { return Scheduler_Search; }
            // Changing the text re-filters the scheduler list, clears the selected row and marks
            // the details as saved.
            set
            {
                try
                {
                    Scheduler_Search = value;
                    // The filter runs before the notifications, so SchedulerDataCollection is
                    // already filtered when bindings reread it.
                    filterSchedulerdetails(Scheduler_Search);
                    InvokePropertyChanged("SearchFilter");
                    InvokePropertyChanged("SchedulerDataCollection");
                    // Setting null goes through the SelectedSchedulerDataCollection setter, which
                    // reloads the form with the id "0" because no row is selected.
                    SelectedSchedulerDataCollection = null;
                    // Set last, so the saved state holds after the selection reset and reload
                    // above.
                    isSchedulerDetailsSaved = true;
                }
                catch (Exception ex)
                {
                    // A failure in filtering or reloading is logged under this class and property
                    // name. Every step after the failing one, notifications included, is skipped.
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SearchFilter", 8);
                }

            }
        }

        /// <summary>
        /// SelectedReportDataCollection fills this with the chosen report's name in upper case.
        /// </summary>
        private string gridreportname = string.Empty;
        public string GridReportName
        {
            get { return gridreportname; }
            set
            {
                gridreportname = value;
                InvokePropertyChanged("GridReportName");
            }
        }

        /// <summary>
        ///Get or set collection for Event Type
        /// </summary>
        public List<SchedulerDetailsModel> EventType
        {
            get { return event_Type; }
            // Replacing the list raises EventType so bindings reread it. Adding or removing items
            // in the same List instance raises nothing.
            set
            {
                event_Type = value;
                InvokePropertyChanged("EventType");
            }
        }
        /// <summary>
        ///Get or set collection for Event retrie
        /// </summary>
        public List<SchedulerDetailsModel> EventRetrie
        {
            get { return event_Retrie; }
            set
            {
                event_Retrie = value;
                InvokePropertyChanged("EventRetrie");
            }
        }

        /// <summary>
        ///Get or set collection for Event Schedule
        /// </summary>
        public List<SchedulerDetailsModel> EventSchedules
        {
            get { return event_Schedules; }
            // IsLinkEvent reads this list and selects its first entry, so the list needs its items
            // before link-event mode is switched on.
            set
            {
                event_Schedules = value;
                InvokePropertyChanged("EventSchedules");
            }
        }
        /// <summary>
        ///Get or set collection for Event Weeks
        /// </summary>
        public List<SchedulerDetailsModel> EventWeeks
        {
            get { return event_Weeks; }
            set
            {
                event_Weeks = value;
                InvokePropertyChanged("EventWeeks");
            }
        }
        /// <summary>
        ///Get or set collection for Event DayWeek
        /// </summary>
        public List<SchedulerDetailsModel> EventDayWeek
        {
            get { return event_DayWeek; }
            set
            {
                event_DayWeek = value;
                InvokePropertyChanged("EventDayWeek");
            }
        }
        /// <summary>
        ///Get or set collection for Event ExportSites
        /// </summary>
        public List<SchedulerDetailsModel> ExportSites
        {
            get { return event_ExportSites; }
            set
            {
                event_ExportSites = value;
                InvokePropertyChanged("ExportSites");
            }
        }
        /// <summary>
        ///Get or set collection for Event ExportAccounts
        /// </summary>
        public List<SchedulerDetailsModel> ExportAccounts
        {
            get { return event_ExportAccounts; }
            set
            {
                event_ExportAccounts = value;
                InvokePropertyChanged("ExportAccounts");
            }
        }

        /// <summary>
        ///Get or set collection for Event history sites
        /// </summary>
        public List<SchedulerDetailsModel> HistorySitesCollection
        {
            get { return history_sitesCollection; }
            set
            {
                history_sitesCollection = value;
                InvokePropertyChanged("HistorySitesCollection");
            }
        }
        /// <summary>
        ///Get or set collection for Event DataExportTypes
        /// </summary>
        public List<SchedulerDetailsModel> DataExportTypes
        {
            get { return data_ExportTypes; }
            // IsCustomExport also raises this name after ExportFileNameBind, so bindings reread
            // the list even when the reference has not changed.
            set
            {
                data_ExportTypes = value;
                InvokePropertyChanged("DataExportTypes");
            }
        }

        /// <summary>
        ///Get or set collection for Event Export Status
        /// </summary>
        public List<SchedulerDetailsModel> ExportStatus
        {
            get { return event_ExportStatus; }
            set
            {
                event_ExportStatus = value;
                InvokePropertyChanged("ExportStatus");
            }
        }
        /// <summary>
        ///Get or set collection for Event LinkEvent Details
        /// </summary>
        public List<SchedulerDetailsModel> LinkEventDetails
        {
            get { return event_LinkEventDetails; }
            // SelectedEventType raises this name when "Print Report" is chosen, so the link list
            // is reread as the link option becomes available.
            set
            {
                event_LinkEventDetails = value;
                InvokePropertyChanged("LinkEventDetails");
            }
        }

        /// <summary>
        ///Get ot set collection for Event Search Type
        /// </summary>
        public List<SchedulerDetailsModel> SchedulerSearchType
        {
            get { return scheduler_searchType; }
            // Holds the search type choices; picking one through SelectedSearchType resets
            // SearchFilter to empty.
            set
            {
                scheduler_searchType = value;
                InvokePropertyChanged("SchedulerSearchType");
            }
        }

        /// <summary>
        /// Get or set Scheduler Data Collectiob
        /// </summary>
        public SchedulerDetailsModel SelectedSchedulerDataCollection
        {
            get { 
                return selectedScheduler_Data; }
            // Selecting a scheduler row resets the detail tabs: parameter info is shown, and
            // frequency and poll options are hidden. The form is then reloaded for that row.
            set
            {
                try
                {
                    selectedScheduler_Data = value;
                    {
                        SchedulerDetailsModel.IsGridParamInfoVisible = true;
                        SchedulerDetailsModel.IsGridFreqVisible = false;
                        SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                        // A null selection, or a row without a ListEventPollID, reloads with the
                        // id "0". Clearing the selection from the SearchFilter setter takes this
                        // branch.
                        if (selectedScheduler_Data == null || selectedScheduler_Data.ListEventPollID == null)
                        {
                            fillschedulerData("0");
                        }
                        else
                        {
                            fillschedulerData(selectedScheduler_Data.ListEventPollID);
                        }
                    }
                    InvokePropertyChanged("SelectedSchedulerDataCollection");
                }
                catch (Exception ex)
                {
                    // Any exception from the reload is logged here, and the
                    // SelectedSchedulerDataCollection notification is skipped.
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SelectedSchedulerDataCollection", 8);
                }
            }
        }

        /// <summary>
        /// Get or set Site Data Category
        /// </summary>
        public SchedulerDetailsModel SelectedSiteDataCollection
        {
            get { return selectedsite_Data; }
            // Each selection flips the chosen site's IsSiteSelected flag, so clicking a row checks
            // or unchecks it. The setter then recomputes the select-all state and applies the
            // dirty rule.
            set
            {
                try
                {
                    int SiteCount = 0;
                    selectedsite_Data = value;

                    // This reads the value just assigned. A null selection skips the toggle and
                    // count but still runs the dirty rule below.
                    if (SelectedSiteDataCollection != null)
                    {
                        if (SelectedSiteDataCollection.IsSiteSelected)
                        {
                            SelectedSiteDataCollection.IsSiteSelected = false;
                        }
                        else
                        {
                            SelectedSiteDataCollection.IsSiteSelected = true;
                        }

                        // Counts checked sites after the toggle. Example: with 3 sites and 2
                        // checked, selecting the unchecked one gives a count of 3, which equals
                        // SiteDataCollection.Count, so IsAllSiteSelected becomes true. Selecting a
                        // checked one gives 1 and takes the else branch. An empty
                        // SiteDataCollection gives 0 == 0 and also sets true.
                        foreach (var item in SiteDataCollection)
                        {
                            if (item.IsSiteSelected)
                            {
                                SiteCount += 1;
                            }
                        }
                        if (SiteCount == SiteDataCollection.Count)
                        {
                            IsAllSiteSelected = true;
                        }
                        else
                        {
                            // fload is false only during this one assignment and is then set to
                            // true, whatever it was before. The IsAllSiteSelected setter can
                            // therefore tell this partial-selection case apart from the
                            // all-selected one.
                            fload = false;
                            IsAllSiteSelected = false;
                            fload = true;
                        }
                    }
                    // Dirty rule: when not initialising and the button is not already Save, the
                    // content becomes Save and the details are marked unsaved. Otherwise
                    // isInitilizeSchedulerViewModel is cleared. So a change during initialisation,
                    // or any change while Save already shows, only resets that flag.
                    if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                    {
                        SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                        isSchedulerDetailsSaved = false;
                    }
                    else
                    {
                        isInitilizeSchedulerViewModel = false;
                    }
                    InvokePropertyChanged("SelectedSiteDataCollection");
                }
                catch (Exception ex)
                {
                    // A null SiteDataCollection with a non-null selection fails in the loop and
                    // lands here, so the dirty rule and the notification are skipped.
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SelectedSiteDataCollection", 8);
                }
            }
        }

        /// <summary>
        /// Get or set Price Data Collection
        /// </summary>
        public SchedulerDetailsModel SelectedPriceDataCollection
        {
            get { return selectedPrice_Data; }
            // Uses the same toggle-and-count logic as SelectedSiteDataCollection, applied to
            // IsPriceSelected over PriceDataCollection, with pfload lowered around the
            // IsAllPriceZoneSelected assignment.
            set
            {
                try
                {
                    int PriceCount = 0;

                    selectedPrice_Data = value;

                    if (SelectedPriceDataCollection != null)
                    {
                        if (SelectedPriceDataCollection.IsPriceSelected)
                        {
                            SelectedPriceDataCollection.IsPriceSelected = false;
                        }
                        else
                        {
                            SelectedPriceDataCollection.IsPriceSelected = true;
                        }

                        foreach (var item in PriceDataCollection)
                        {
                            if (item.IsPriceSelected)
                            {
                                PriceCount += 1;
                            }
                        }
                        // Example: 4 price zones, all checked. Selecting one unchecks it, so the
                        // count becomes 3 and IsAllPriceZoneSelected is set false while pfload is
                        // lowered.
                        if (PriceCount == PriceDataCollection.Count)
                        {
                            IsAllPriceZoneSelected = true;
                        }
                        else
                        {
                            pfload = false;
                            IsAllPriceZoneSelected = false;
                            pfload = true;
                        }
                    }
                    // Same dirty rule as for sites. Both setters use the same
                    // isInitilizeSchedulerViewModel flag, so during initialisation whichever runs
                    // first clears it for the other.
                    if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                    {
                        SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                        isSchedulerDetailsSaved = false;
                    }
                    else
                    {
                        isInitilizeSchedulerViewModel = false;
                    }
                    InvokePropertyChanged("SelectedPriceDataCollection");
                }
                catch (Exception ex)
                {
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SelectedPriceDataCollection", 8);
                }
            }

        }

        /// <summary>
        /// Get or set Report Data Collection
        /// </summary>
        public ReportDetailsModel SelectedReportDataCollection
        {
            get { return selectedReportDataCollection; }
            // A non-null report is marked selected, its name is shown in upper case,
            // reportSelection sets up the report controls, and a default date range is written. A
            // null selection hides the report option areas instead.
            set
            {
                try
                {
                    selectedReportDataCollection = value;
                    if (selectedReportDataCollection != null)
                    {
                        selectedReportDataCollection.IsSiteSelected = true;
                        // ToUpper on a null EventReportName throws. The catch logs it, and
                        // reportSelection, the dates and the notification are skipped.
                        GridReportName = selectedReportDataCollection.EventReportName.ToUpper();
                        reportSelection();
                        {
                            // When ReportDetailsModel is present, the range runs from yesterday's
                            // short date with " 12:00 AM" to today's short date with " 11:59 PM".
                            // Both are strings in the current culture's short date format.
                            if (ReportDetailsModel != null)
                            {
                                SchedulerDetailsModel.StartingDate = DateTime.Now.AddDays(-1).ToShortDateString() + " 12:00 AM";
                                SchedulerDetailsModel.EndingDate = DateTime.Now.ToShortDateString() + " 11:59 PM";

                            }
                            // This setter does not consult isInitilizeSchedulerViewModel, so
                            // choosing a report always marks the details unsaved, even during
                            // initialisation.
                            if (SchedulerDetailsModel.NewContent != Properties.Resources.Save)
                            {
                                SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                            }
                            isSchedulerDetailsSaved = false;
                        }
                    }
                    else
                    {
                        // A null selection clears nine report option flags through their
                        // properties, so each raises its own notification. GridReportName and the
                        // dates keep their earlier values.
                        IsProductDateVisible = false;
                        IsProductYearGrdVisible = false;
                        IsNameofGridVisible = false;
                        IsGridTypeOVisible = false;
                        IsAdminGridVisible = false;
                        IsRelativedateGrdVisible = false;
                        IsGrossNetVisible = false;
                        IsAccntTypeSelected = false;
                        IsAccntTypeMonthSelected = false;

                    }
                    InvokePropertyChanged("SelectedReportDataCollection");
                }
                catch (Exception ex)
                {
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SelectedReportDataCollection", 8);
                }
            }
        }

        /// <summary>
        /// Get or set Selecte Link Event Details
        /// </summary>
        public SchedulerDetailsModel SelectedLinkEventDetails
        {
            get { return selectedLinkEventDetails; }
            // Applies the dirty rule: the details are marked unsaved only when not initialising
            // and the button does not already read Save.
            set
            {
                selectedLinkEventDetails = value;

                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                    isSchedulerDetailsSaved = false;
                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                InvokePropertyChanged("SelectedLinkEventDetails");
            }
        }

        /// <summary>
        ///Get or set Event type selected 
        /// </summary>
        public SchedulerDetailsModel SelectedEventType
        {
            get { return SelectedEvent_Type; }
            // Maps the chosen type's EventTypes text to at most one visible section (site, report,
            // export or price), plus the retry option, the poll button and link-event
            // availability. The comparisons are exact, case-sensitive string matches.
            set
            {

                try
                {
                    SelectedEvent_Type = value;

                    // The six site-based types share the site section. Among them, only "Poll
                    // Site" shows the poll button. Retries are enabled and the link-event options
                    // are turned off.
                    if (SelectedEvent_Type.EventTypes == "Backup System" || SelectedEvent_Type.EventTypes == "Backup Card" ||
                        SelectedEvent_Type.EventTypes == "Poll Site" || SelectedEvent_Type.EventTypes == "Update Card" ||
                        SelectedEvent_Type.EventTypes == "Inventory" || SelectedEvent_Type.EventTypes == "Delivery")
                    {
                        if (SelectedEvent_Type.EventTypes == "Poll Site")
                        {
                            SchedulerDetailsModel.IsPollBtnVisible = true;
                        }
                        else
                        {
                            SchedulerDetailsModel.IsPollBtnVisible = false;
                        }
                        isSiteSecVisible = true;
                        isExportSecVisible = false;
                        isReportSecVisible = false;
                        isPriceSecVisible = false;
                        SchedulerDetailsModel.IsEventRetries = true;
                        IsOptLinkEventEnables = false;
                        IsLinkEventEnable = false;
                    }
                    else if (SelectedEvent_Type.EventTypes == "Print Report")
                    {
                        // "Print Report" shows the report section, disables retries and the poll
                        // button, and offers the link-event option. IsLinkEventEnable keeps its
                        // previous value.
                        isReportSecVisible = true;
                        isSiteSecVisible = false;
                        isExportSecVisible = false;
                        isPriceSecVisible = false;
                        SchedulerDetailsModel.IsEventRetries = false;
                        SchedulerDetailsModel.IsPollBtnVisible = false;
                        IsOptLinkEventEnables = true;
                        InvokePropertyChanged("LinkEventDetails");
                    }
                    else if (SelectedEvent_Type.EventTypes == "Export Data")
                    {
                        // "Export Data" turns filter criteria on and range options off. In this
                        // setter, these two model flags change only in this branch.
                        isExportSecVisible = true;
                        isSiteSecVisible = false;
                        isReportSecVisible = false;
                        isPriceSecVisible = false;
                        SchedulerDetailsModel.IsExportFilterCriteria = true;
                        SchedulerDetailsModel.IsRangeOptions = false;
                        SchedulerDetailsModel.IsEventRetries = false;
                        SchedulerDetailsModel.IsPollBtnVisible = false;
                        IsOptLinkEventEnables = false;
                        IsLinkEventEnable = false;
                    }
                    else if (SelectedEvent_Type.EventTypes == "Send Prices")
                    {
                        // "Send Prices" shows the price section with retries enabled and the
                        // link-event options off.
                        isPriceSecVisible = true;
                        isSiteSecVisible = false;
                        isReportSecVisible = false;
                        isExportSecVisible = false;
                        SchedulerDetailsModel.IsEventRetries = true;
                        SchedulerDetailsModel.IsPollBtnVisible = false;
                        IsOptLinkEventEnables = false;
                        IsLinkEventEnable = false;
                    }
                    else
                    {
                        // Any other type, including an empty string, hides all four sections. The
                        // poll button then shows only when Publicvalues.SchedulerType is exactly
                        // "FSC".
                        isSiteSecVisible = false;
                        isExportSecVisible = false;
                        isReportSecVisible = false;
                        isPriceSecVisible = false;
                        SchedulerDetailsModel.IsEventRetries = true;
                        IsOptLinkEventEnables = false;
                        IsLinkEventEnable = false;
                        if (Data.Publicvalues.SchedulerType == "FSC")
                        {
                            SchedulerDetailsModel.IsPollBtnVisible = true;
                        }
                        else
                        {
                            SchedulerDetailsModel.IsPollBtnVisible = false;
                        }
                    }
                    // The section flags were written to fields, so their names are raised here. A
                    // null value throws at the first EventTypes access and is logged before any of
                    // these notifications.
                    InvokePropertyChanged("SelectedEventType");
                    InvokePropertyChanged("IsPollBtnVisible");
                    InvokePropertyChanged("IsSiteSecVisible");
                    InvokePropertyChanged("IsExportSecVisible");
                    InvokePropertyChanged("IsReportSecVisible");
                    InvokePropertyChanged("IsPriceSecVisible");
                }
                catch (Exception ex)
                {
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SelectedEventType", 8);
                }
            }
        }

        /// <summary>
        ///Get or set Event Retrie selected
        /// </summary>
        public SchedulerDetailsModel SelectedEventRetrie
        {
            get { return SelectedEvent_Retrie; }
            // Only the button text follows the dirty rule here. isSchedulerDetailsSaved is cleared
            // after the if/else, so the details become unsaved even during initialisation or while
            // Save already shows.
            set
            {
                SelectedEvent_Retrie = value;
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;

                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                isSchedulerDetailsSaved = false;
                InvokePropertyChanged("SelectedEventRetrie");
            }
        }

        /// <summary>
        /// Get or set history collection value
        /// </summary>
        public SchedulerDetailsModel SelectedEventHistoryDataCollection
        {
            // Stores the history row and raises its name without touching the dirty state.
            get { return SelectedEvent_History; }
            set
            {
                SelectedEvent_History = value;
                InvokePropertyChanged("SelectedEventHistoryDataCollection");
            }
        }

        /// <summary>
        /// Get or set selected Event Schedule ie type 
        /// </summary>
        public SchedulerDetailsModel SelectedEventSchedules
        {
            get { return SelectedEvent_Schedules; }
            set
            {
                try
                {
                    SelectedEvent_Schedules = value;
                    // "Weeks" shows the week picker and keeps the interval enabled. "Months" shows
                    // the month picker and disables the interval. Any other value hides both
                    // pickers. A null value throws here and is logged, leaving the flags
                    // unchanged.
                    if (SelectedEvent_Schedules.EventTimeSchedle == "Weeks")
                    {
                        isWeekVisible = true;
                        isMonthVisible = false;
                        IsEventExecRegIntervel = true;
                    }
                    else if (SelectedEvent_Schedules.EventTimeSchedle == "Months")
                    {
                        isMonthVisible = true;
                        isWeekVisible = false;
                        IsEventExecRegIntervel = false;
                    }
                    else
                    {
                        isMonthVisible = false;
                        isWeekVisible = false;
                        IsEventExecRegIntervel = true;
                    }
                    // Dirty rule, as in the other selection setters.
                    if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                    {
                        SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                        isSchedulerDetailsSaved = false;
                    }
                    else
                    {
                        isInitilizeSchedulerViewModel = false;
                    }
                    // IsWeekVisible and IsMonthVisible are raised by name because their fields
                    // were written directly above.
                    InvokePropertyChanged("SelectedEventSchedules");
                    InvokePropertyChanged("IsWeekVisible");
                    InvokePropertyChanged("IsMonthVisible");
                }
                catch (Exception ex)
                {
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SelectedEventSchedules", 8);
                }
            }
        }

        /// <summary>
        /// Get or set selected event week
        /// </summary>
        public SchedulerDetailsModel SelectedEventWeek
        {
            get { return SelectedEvent_Week; }
            // Applies the dirty rule to the week choice.
            set
            {
                SelectedEvent_Week = value;
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                    isSchedulerDetailsSaved = false;
                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                InvokePropertyChanged("SelectedEventWeek");
            }
        }

        /// <summary>
        /// Get or set selected Event Dayweek
        /// </summary>
        public SchedulerDetailsModel SelectedEventDayWeek
        {
            get { return SelectedEvent_DayWeek; }
            // Applies the dirty rule to the day-of-week choice.
            set
            {
                SelectedEvent_DayWeek = value;
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                    isSchedulerDetailsSaved = false;
                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                InvokePropertyChanged("SelectedEventDayWeek");
            }
        }

        public SchedulerDetailsModel SelectedExportSites
        {
            get { return Selected_ExportSites; }
            // Behaves like SelectedEventRetrie: the button text follows the dirty rule, but the
            // details are marked unsaved in every case.
            set
            {
                Selected_ExportSites = value;

                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                isSchedulerDetailsSaved = false;
                InvokePropertyChanged("SelectedExportSites");

            }
        }


        /// <summary>
        /// Get or set selected history site collection
        /// </summary>
        public SchedulerDetailsModel SelectedHistorySites
        {
            get { return Selected_HistorySites; }
            // The setter stores the site and rebuilds the event history for it.
            set
            {
                try
                {
                    Selected_HistorySites = value;
                    // The history is rebuilt before the notification. If BindEventHistoryData
                    // throws, the new site stays stored but SelectedHistorySites is not raised.
                    BindEventHistoryData();
                    InvokePropertyChanged("SelectedHistorySites");
                }
                catch (Exception ex)
                {
                    Common.ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SelectedHistorySites", 8);
                }
            }
        }

        public SchedulerDetailsModel SelectedExportAccounts
        {
            get { return Selected_ExportAccounts; }
            // As with SelectedExportSites, the details are marked unsaved in every case.
            set
            {
                Selected_ExportAccounts = value;
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                isSchedulerDetailsSaved = false;
                InvokePropertyChanged("SelectedExportAccounts");
            }
        }

        /// <summary>
        /// Get or sett selected Event export type
        /// </summary>
        public SchedulerDetailsModel SelectedDataExportType
        {
            get { return SelectedData_ExportType; }
            // As with SelectedExportSites, the details are marked unsaved in every case.
            set
            {
                SelectedData_ExportType = value;
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                isSchedulerDetailsSaved = false;
                InvokePropertyChanged("SelectedDataExportType");
            }
        }

        /// <summary>
        /// Get or set Event selcted export status
        /// </summary>
        public SchedulerDetailsModel SelectedExportStatus
        {
            get { return Selected_ExportStatus; }
            // As with SelectedExportSites, the details are marked unsaved in every case.
            set
            {
                Selected_ExportStatus = value;
                if (SchedulerDetailsModel.NewContent != Properties.Resources.Save && isInitilizeSchedulerViewModel == false)
                {
                    SchedulerDetailsModel.NewContent = Properties.Resources.Save;
                }
                else
                {
                    isInitilizeSchedulerViewModel = false;
                }
                isSchedulerDetailsSaved = false;
                InvokePropertyChanged("SelectedExportStatus");
            }
        }

        /// <summary>
        /// Get or set Scheduler selected seach Type
        /// </summary>
        public SchedulerDetailsModel SelectedSearchType
        {
            get { return SelectedScheduler_SearchType; }
            set
            {
                SelectedScheduler_SearchType = value;
                // Assigning SearchFilter runs its setter rather than just writing the field. The
                // list is re-filtered with empty text, the selected scheduler is cleared and the
                // details are marked saved.
                SearchFilter = string.Empty;


                InvokePropertyChanged("SelectedSearchType");
            }
        }

        public bool IsCustomExport
        {
            get
            {
                return iscustomExport;
            }
            set
            {
                iscustomExport = value;
                // strExportType is emptied first. ExportFileNameBind is not inside a try, so if it
                // throws, the export type stays empty and the exception reaches the caller.
                strExportType = string.Empty;
                if (iscustomExport)
                {
                    // When true, "C" is stored with the Custom file names. When false, "D" is
                    // stored with the Default ones.
                    ExportFileNameBind("Custom");
                    strExportType = "C";
                    InvokePropertyChanged("DataExportTypes");
                }
                else
                {
                    ExportFileNameBind("Default");
                    strExportType = "D";
                    InvokePropertyChanged("DataExportTypes");
                }
                InvokePropertyChanged("IsCustomExport");
            }
        }

        //// Print Report collection

        //**************starting product id*****************************************//

        /// <summary>
        ///  get or set strating product id collection
        /// </summary>
        public List<ReportDetailsModel> startId
        {
            get { return rpt_startprodid; }
            // These report option lists only store the list and raise their own name. None of them
            // applies the dirty rule.
            set
            {
                rpt_startprodid = value;
                InvokePropertyChanged("startId");
            }
        }

        /// <summary>
        ///Get or set user id collection
        /// </summary>
        public List<ReportDetailsModel> Userid
        {
            get { return rpt_userid; }
            set
            {
                rpt_userid = value;
                InvokePropertyChanged("Userid");
            }
        }

        public List<ReportDetailsModel> Nameusers
        {
            get { return rpt_nameusers; }
            set
            {
                rpt_nameusers = value;
                InvokePropertyChanged("Nameusers");
            }
        }
        /// <summary>
        /// Get or set City collection
        /// </summary>
        public List<ReportDetailsModel> Cityid
        {
            get { return rpt_city; }
            set
            {
                rpt_city = value;
                InvokePropertyChanged("Cityid");
            }
        }
        /// <summary>
        /// Get or set Organisation collection
        /// </summary>
        public List<ReportDetailsModel> Organisationid
        {
            get { return rpt_organisation; }
            set
            {
                rpt_organisation = value;
                InvokePropertyChanged("Organisationid");
            }
        }

        /// <summary>
        /// Get or set Title collection
        /// </summary>
        public List<ReportDetailsModel> Titleid
        {
            get { return rpt_title; }
            set
            {
                rpt_title = value;
                InvokePropertyChanged("Titleid");
            }
        }

        /***************************Ending Product Id******************************/
        /// <summary>
        ///  get or set ENding Product Id Collection
        /// </summary>
        public List<ReportDetailsModel> endId
        {
            get { return rpt_endprodid; }
            set
            {
                rpt_endprodid = value;
                InvokePropertyChanged("endId");
            }
        }
        /// <summary>
        /// get or set YEar for the Grid
        /// </summary>
        public List<ReportDetailsModel> YearSearchType
        {
            get { return rptyear; }
            set
            {
                rptyear = value;
                InvokePropertyChanged("YearSearchType");
            }
        }
        /// <summary>
        /// get or set Month collection
        /// </summary>
        public List<ReportDetailsModel> MonthSearchType
        {
            get { return rptmonth; }
            set
            {
                rptmonth = value;
                InvokePropertyChanged("MonthSearchType");
            }
        }
        /// <summary>
        /// get or set RElativede collection
        /// </summary>
        public List<ReportDetailsModel> RelativeDate
        {
            get { return rptrelativedate; }
            set
            {
                rptrelativedate = value;
                InvokePropertyChanged("RelativeDate");
            }
        }

        /// <summary>
        /// Get or set User enable value
        /// </summary>
        public bool IsUserEnable
        {
            get { return isUserEnable; }
            set
            {
                isUserEnable = value;
                InvokePropertyChanged("IsUserEnable");
            }
        }

        /// <summary>
        /// Get or set starting product enable
        /// </summary>
        public bool IsStartProdEnable
        {
            get { return isstartprodEnable; }
            set
            {
                isstartprodEnable = value;
                InvokePropertyChanged("IsStartProdEnable");
            }
        }

        /// <summary>
        /// Get or set Ending Product enable
        /// </summary>
        public bool IsEndProdEnable
        {
            get { return isendprodenable; }
            set
            {
                isendprodenable = value;
                InvokePropertyChanged("IsEndProdEnable");

            }
        }
        /// <summary>
        /// Get or set City Enable value
        /// </summary>
        public bool IsCityEnable
        {
            get { return isCityEnable; }
            set
            {
                isCityEnable = value;
                InvokePropertyChanged("IsCityEnable");

            }
        }
        /// <summary>
        /// Get or set Organisation value
        /// </summary>
        public bool IsOraganisationEnable
        {
            get { return isorganisationenable; }
            set
            {
                isorganisationenable = value;
                InvokePropertyChanged("IsOraganisationEnable");
            }
        }

        /// <summary>
        /// Get or set title
        /// </summary>
        public bool IsTitleEnable
        {
            get { return istitleenable; }
            set
            {
                istitleenable = value;
                InvokePropertyChanged("IsTitleEnable");


            }
        }
        /// <summary>
        /// Get or set User , wherther select or not
        /// </summary>
        public bool IsUser
        {
            get { return isuser; }
            // When set true, Rptvar is set to the text "true" and the city, user, organisation and
            // title filters are disabled. When set false, Rptvar is set to "false" and those
            // filters are enabled again.
            set
            {
                isuser = value;
                if (isuser)
                {
                    // Rptvar holds the flag as a string, not a bool.
                    Publicvalues.Rptvar = "true";
                    IsCityEnable = false;
                    IsUserEnable = false;
                    IsOraganisationEnable = false;
                    IsTitleEnable = false;
                }
                else
                {
                    Publicvalues.Rptvar = "false";
                    IsCityEnable = true;
                    IsUserEnable = true;
                    IsOraganisationEnable = true;
                    IsTitleEnable = true;
                }
                InvokePropertyChanged("IsUser");

            }
        }

        /// <summary>
        /// Get or set report Model datas to Date, Year, Grid controls
        /// </summary>
        public ReportDetailsModel ReportDetailsModel
        {
            get { return report_Data; }
            // SelectedReportDataCollection checks this for null before writing the default date
            // range.
            set
            {
                report_Data = value;

                InvokePropertyChanged("ReportDetailsModel");
                
            }
        }

        /// <summary>
        /// Get/Set if Account grid visible
        /// </summary>
        public bool IsAcctGrdVisible
        {
            get { return isAcctGrdVisible; }
            // These report grid visibility flags store the value and raise their own name. Unlike
            // the section flags in SelectedEventType, they are set through their properties.
            set
            {
                isAcctGrdVisible = value;
                InvokePropertyChanged("IsAcctGrdVisible");
            }
        }

        /// <summary>
        /// Get/Set if Site grid visibel
        /// </summary>
        public bool IsSiteGrdVisible
        {
            get { return isSiteGrdVisible; }
            set
            {
                isSiteGrdVisible = value;
                InvokePropertyChanged("IsSiteGrdVisible");

            }
        }

        /// <summary>
        /// Get/Set if Product grid visibel
        /// </summary>
        public bool IsProductGrdVisible
        {
            get { return isProductGrdVisible; }
            set
            {
                isProductGrdVisible = value;
                InvokePropertyChanged("IsProductGrdVisible");
            }
        }

        /// <summary>
        /// Get/Set if Product date visible
        /// </summary>
        public bool IsProductDateVisible
        {
            get { return isProductdateVisible; }
            set
            {
                isProductdateVisible = value;
                InvokePropertyChanged("IsProductDateVisible");
            }
        }

        /// <summary>
        /// Get/Set if Product year grid visible
        /// </summary>
        public bool IsProductYearGrdVisible
        {
            get { return IsproductyearGrdVisible; }
            set
            {
                IsproductyearGrdVisible = value;
                InvokePropertyChanged("IsProductYearGrdVisible");
            }
        }

        /// <summary>
        /// Get/ Set if Column data is visible
        /// </summary>
        public bool IsDataVisible
        {
            get { return isdatavisible; }
            set
            {
                isdatavisible = value;
                InvokePropertyChanged("IsDataVisible");
            }
        }

        public bool IsGrossNetVisible
        {
            get { return Isgrossnetvisible; }
            set
            {
                Isgrossnetvisible = value;
                InvokePropertyChanged("IsGrossNetVisible");
            }
        }

        public bool IsNameofGridVisible
        {
            get { return Isnameofgridvisible; }
            set
            {
                Isnameofgridvisible = value;
                InvokePropertyChanged("IsNameofGridVisible");
            }
        }

        public bool IsGridTypeOVisible
        {
            get { return IsgridtypeOvisible; }
            set
            {
                IsgridtypeOvisible = value;
                InvokePropertyChanged("IsGridTypeOVisible");

            }
        }

        public bool IsUserNameGridVisible
        {
            get { return Isusernamegridvisible; }
            set
            {
                Isusernamegridvisible = value;
                InvokePropertyChanged("IsUserNameGridVisible");

            }
        }

        /// <summary>
        /// Starts false. SelectedReportDataCollection sets IsAdminGridVisible to false again when
        /// the report selection is cleared.
        /// </summary>
        private bool adminGridVisible = false;
        public bool IsAdminGridVisible
        {
            get { return adminGridVisible; }
            set
            {
                adminGridVisible = value;
                InvokePropertyChanged("IsAdminGridVisible");

            }
        }

        public bool IsAccntTypeSelected
        {
            get { return Isaccnttypeselected; }
            // Cleared together with the report visibility flags when the report selection becomes
            // null, as is IsAccntTypeMonthSelected.
            set
            {
                Isaccnttypeselected = value;
                InvokePropertyChanged("IsAccntTypeSelected");

            }
        }

        public bool IsAccntTypeMonthSelected
        {
            get { return Isaccnttypemonthselected; }
            set
            {
                Isaccnttypemonthselected = value;
                InvokePropertyChanged("IsAccntTypeMonthSelected");
            }
        }
        public bool IsRelativedateGrdVisible
        {
            get { return Isrelativedategrdvisible; }
            set
            {
                Isrelativedategrdvisible = value;
                InvokePropertyChanged("IsRelativedateGrdVisible");

            }
        }
        #endregion
    }
            
        
    
}
