/*
 * Exposes the scheduler-details screen to data binding: each property stores a backing value and
 * raises a change notification under its own name through InvokePropertyChanged. The plain list
 * properties hold the option sources for pickers and grids. The selection properties carry the
 * logic: choosing an event type decides which section (site, report, export or price) is shown,
 * choosing a schedule switches the week and month panels, and toggling site or price rows keeps
 * the select-all flags in step. Several setters also set AtgSchedulerDetailsModel.NewContent to
 * Resources.Save and clear isAtgSchedulerDetailsSaved to mark an unsaved edit, and
 * isInitilizeAtgSchedulerViewModel absorbs one such call after setup. Most setters that call other
 * methods catch any exception and log it through ExceptionLogging, so the exception does not reach
 * the binding.
 */
using System.Collections.Generic;
using PhoenixSQL.Model;
using System.ComponentModel;
using PhoenixSQL.Service;
using System;
using PhoenixSQL.Data;
using PhoenixSQL.Properties;
using Microsoft.Win32;
using PhoenixSQL;
using System.Linq;
namespace PhoenixSQL.ViewModel
{
    partial class AtgSchedulerDetailsViewModel : INotifyPropertyChanged
    {
        #region Properties
        #region Filter
        /// <summary>
        /// Setting the text stores it in Scheduler_Search and runs filterSchedulerdetails on it. It
        /// raises changes for both this property and SchedulerDataCollection so the grid rebinds.
        /// It then clears the row selection and sets isAtgSchedulerDetailsSaved last, so a search
        /// leaves the screen in the saved state.
        /// </summary>
        public string SearchFilter
        {
            get { return Scheduler_Search; }
            set
            {
                try
                {
                    Scheduler_Search = value;
                    filterSchedulerdetails(Scheduler_Search);
                    InvokePropertyChanged("SearchFilter");
                    InvokePropertyChanged("SchedulerDataCollection");
                    // This must come after the filter. Assigning null goes through the
                    // SelectedSchedulerDataCollection setter, which calls fillschedulerData("0")
                    // because the value is null.
                    SelectedSchedulerDataCollection = null;
                    isAtgSchedulerDetailsSaved = true;
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SearchFilter", 8); }
            }
        }
        #endregion Filter

        #region Bind Data
        /// <summary>
        /// Holds the report title in upper case. It is filled from SelectedReportDataCollection
        /// when a report row is picked.
        /// </summary>
        public string GridReportName
        {
            get { return gridreportname; }
            set { gridreportname = value; InvokePropertyChanged("GridReportName"); }
        }
        /// <summary>
        /// Option lists for the event editor's pickers. Each setter replaces the whole list and
        /// then raises the change. Items added to or removed from an existing List are not
        /// announced, because List raises no change events of its own.
        /// </summary>
        public List<AtgSchedulerDetailsModel> EventType
        {
            get { return event_Type; }
            set { event_Type = value; InvokePropertyChanged("EventType"); }
        }
        public List<AtgSchedulerDetailsModel> EventRetrie
        {
            get { return event_Retrie; }
            set { event_Retrie = value; InvokePropertyChanged("EventRetrie"); }
        }
        public List<AtgSchedulerDetailsModel> EventSchedules
        {
            get { return event_Schedules; }
            set { event_Schedules = value; InvokePropertyChanged("EventSchedules"); }
        }
        public List<AtgSchedulerDetailsModel> EventWeeks
        {
            get { return event_Weeks; }
            set { event_Weeks = value; InvokePropertyChanged("EventWeeks"); }
        }
        public List<AtgSchedulerDetailsModel> EventDayWeek
        {
            get { return event_DayWeek; }
            set { event_DayWeek = value; InvokePropertyChanged("EventDayWeek"); }
        }
        /// <summary>
        /// Sources for the export, history, data-type, status and link-event pickers. They follow
        /// the same replace-and-notify pattern as the lists above.
        /// </summary>
        public List<AtgSchedulerDetailsModel> ExportSites
        {
            get { return event_ExportSites; }
            set { event_ExportSites = value; InvokePropertyChanged("ExportSites"); }
        }
        public List<AtgSchedulerDetailsModel> ExportAccounts
        {
            get { return event_ExportAccounts; }
            set { event_ExportAccounts = value; InvokePropertyChanged("ExportAccounts"); }
        }
        public List<AtgSchedulerDetailsModel> HistorySitesCollection
        {
            get { return history_sitesCollection; }
            set { history_sitesCollection = value; InvokePropertyChanged("HistorySitesCollection"); }
        }
        public List<AtgSchedulerDetailsModel> DataExportTypes
        {
            get { return data_ExportTypes; }
            set { data_ExportTypes = value; InvokePropertyChanged("DataExportTypes"); }
        }
        public List<AtgSchedulerDetailsModel> ExportStatus
        {
            get { return event_ExportStatus; }
            set { event_ExportStatus = value; InvokePropertyChanged("ExportStatus"); }
        }
        public List<AtgSchedulerDetailsModel> LinkEventDetails
        {
            get { return event_LinkEventDetails; }
            set { event_LinkEventDetails = value; InvokePropertyChanged("LinkEventDetails"); }
        }
        /// <summary>
        /// Choices for SelectedSearchType; picking one of them clears the search text.
        /// </summary>
        public List<AtgSchedulerDetailsModel> SchedulerSearchType
        {
            get { return scheduler_searchType; }
            set { scheduler_searchType = value; InvokePropertyChanged("SchedulerSearchType"); }
        }
        /// <summary>
        /// Each new selection loads that scheduler record's details through fillschedulerData.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedSchedulerDataCollection
        {
            get { return selectedScheduler_Data; }
            set
            {
                try
                {
                    selectedScheduler_Data = value;
                    // Before any record is loaded, the detail panes are reset: the parameter-info
                    // grid is shown and the frequency and poll-option grids are hidden.
                    AtgSchedulerDetailsModel.IsGridParamInfoVisible = true;
                    AtgSchedulerDetailsModel.IsGridFreqVisible = false;
                    AtgSchedulerDetailsModel.IsGridPollOtionsVisible = false;
                    // A null selection, or a row without ListEventPollID, loads with id "0". For
                    // example, when a search clears the selection, this runs
                    // fillschedulerData("0").
                    if (selectedScheduler_Data == null || selectedScheduler_Data.ListEventPollID == null)
                    {
                        fillschedulerData("0");
                    }
                    else
                    {
                        fillschedulerData(selectedScheduler_Data.ListEventPollID);
                    }
                    InvokePropertyChanged("SelectedSchedulerDataCollection");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SelectedSchedulerDataCollection", 8); }
            }
        }
        /// <summary>
        /// Assigning a row works like a click: it flips that row's IsSiteSelected flag. It then
        /// recounts the checked rows in SiteDataCollection so that IsAllSiteSelected matches the
        /// grid.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedSiteDataCollection
        {
            get { return selectedsite_Data; }
            set
            {
                try
                {
                    int SiteSelectedCount = 0;
                    selectedsite_Data = value;
                    // The getter returns the value just assigned, so this tests the new selection.
                    // A null value skips both the toggle and the recount.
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
                        // Example: with 4 sites and 3 checked, picking the unchecked one makes the
                        // count 4, which equals Count, so IsAllSiteSelected becomes true. Picking
                        // a checked one instead drops the count to 2, and the else branch runs.
                        foreach (AtgSchedulerDetailsModel SiteModel in SiteDataCollection)
                        {
                            if (SiteModel.IsSiteSelected)
                            {
                                SiteSelectedCount = SiteSelectedCount + 1;
                            }
                        }
                        if (SiteSelectedCount == SiteDataCollection.Count)
                        {
                            IsAllSiteSelected = true;
                        }
                        else
                        {
                            // fload is false only while IsAllSiteSelected is being set to false,
                            // and is true again right after. Anything that reads fload during that
                            // assignment sees false.
                            fload = false;
                            IsAllSiteSelected = false;
                            fload = true;
                        }
                    }
                    // The first change after a load sets NewContent to Resources.Save and clears
                    // isAtgSchedulerDetailsSaved. If initialization is still flagged, or
                    // NewContent already equals Resources.Save, the else branch clears
                    // isInitilizeAtgSchedulerViewModel instead. That is how one call during setup
                    // is absorbed.
                    if (AtgSchedulerDetailsModel.NewContent != Resources.Save && !isInitilizeAtgSchedulerViewModel)
                    {
                        AtgSchedulerDetailsModel.NewContent = Resources.Save;
                        isAtgSchedulerDetailsSaved = false;
                    }
                    else { isInitilizeAtgSchedulerViewModel = false; }
                    InvokePropertyChanged("SelectedSiteDataCollection");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SelectedSiteDataCollection", 8); }
            }
        }
        /// <summary>
        /// Uses the same toggle-and-recount as the site selection, applied to IsPriceSelected over
        /// PriceDataCollection, with IsAllPriceZoneSelected as the select-all flag. It does not
        /// touch NewContent or isAtgSchedulerDetailsSaved.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedPriceDataCollection
        {
            get { return selectedPrice_Data; }
            set
            {
                try
                {
                    int PriceSelectedCount = 0;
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
                        foreach (AtgSchedulerDetailsModel PriceModel in PriceDataCollection)
                        {
                            if (PriceModel.IsPriceSelected)
                            {
                                PriceSelectedCount = PriceSelectedCount + 1;
                            }
                        }
                        // Example: with 2 price zones, one checked, picking the other makes the
                        // count 2, which equals Count, so IsAllPriceZoneSelected is set true.
                        if (PriceSelectedCount == PriceDataCollection.Count)
                        {
                            IsAllPriceZoneSelected = true;
                        }
                        else
                        {
                            // pfload is false only for the duration of the IsAllPriceZoneSelected
                            // assignment.
                            pfload = false;
                            IsAllPriceZoneSelected = false;
                            pfload = true;
                        }
                    }
                    InvokePropertyChanged("SelectedPriceDataCollection");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SelectedPriceDataCollection", 8); }
            }
        }
        /// <summary>
        /// Picking a report prepares the report-parameter area for that report. A null value hides
        /// the parameter grids.
        /// </summary>
        public ReportDetailsModel SelectedReportDataCollection
        {
            get { return selectedReportDataCollection; }
            set
            {
                try
                {
                    selectedReportDataCollection = value;
                    if (selectedReportDataCollection != null)
                    {
                        // The chosen report is flagged as selected and its EventReportName is
                        // copied into GridReportName in upper case. A null name throws at this
                        // point; the catch then logs it and skips the remaining steps, including
                        // the change notification.
                        selectedReportDataCollection.IsSiteSelected = true;
                        GridReportName = selectedReportDataCollection.EventReportName.ToUpper();
                        // The dates are cleared after reportSelection has run. Whatever
                        // StartingDate and EndingDate ReportDetailsModel holds at that point are
                        // reset to null. A null ReportDetailsModel is skipped.
                        reportSelection();
                        if (ReportDetailsModel != null)
                        {
                            ReportDetailsModel.StartingDate = null;
                            ReportDetailsModel.EndingDate = null;
                        }
                        // Unlike the site and schedule setters, this one does not check
                        // isInitilizeAtgSchedulerViewModel. Every non-null pick marks the screen
                        // as unsaved.
                        if (AtgSchedulerDetailsModel.NewContent != Resources.Save)
                        {
                            AtgSchedulerDetailsModel.NewContent = Resources.Save;
                        }
                        isAtgSchedulerDetailsSaved = false;
                    }
                    else
                    {
                        // With no report picked, each report-parameter grid and both account-type
                        // flags are turned off through their properties. Each property raises its
                        // own notification.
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
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SelectedReportDataCollection", 8); }
            }
        }
        /// <summary>
        /// The selected link event. Its picker is enabled only for Print Report events, through
        /// IsOptLinkEventEnables.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedLinkEventDetails
        {
            get { return selectedLinkEventDetails; }
            set { selectedLinkEventDetails = value; InvokePropertyChanged("SelectedLinkEventDetails"); }
        }
        /// <summary>
        /// Maps the EventTypes string of the chosen event type to one visible section. A null value
        /// throws at the first comparison and is logged, and the stored selection is left as null.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedEventType
        {
            get { return SelectedEvent_Type; }
            set
            {
                try
                {
                    SelectedEvent_Type = value;
                    // Backup System, Backup Card, Poll Site, Update Card, Inventory and Delivery
                    // all use the site section with retries on and the link-event option off. Only
                    // Poll Site also shows the poll button.
                    if (SelectedEvent_Type.EventTypes == "Backup System" || SelectedEvent_Type.EventTypes == "Backup Card" || SelectedEvent_Type.EventTypes == "Poll Site" || SelectedEvent_Type.EventTypes == "Update Card" || SelectedEvent_Type.EventTypes == "Inventory" || SelectedEvent_Type.EventTypes == "Delivery")
                    {
                        if (SelectedEvent_Type.EventTypes == "Poll Site")
                        {
                            AtgSchedulerDetailsModel.IsPollBtnVisible = true;
                        }
                        else
                        {
                            AtgSchedulerDetailsModel.IsPollBtnVisible = false;
                        }
                        isSiteSecVisible = true;
                        isExportSecVisible = false;
                        isReportSecVisible = false;
                        isPriceSecVisible = false;
                        AtgSchedulerDetailsModel.IsEventRetries = true;
                        IsOptLinkEventEnables = false;

                    }
                    else if (SelectedEvent_Type.EventTypes == "Print Report")
                    {
                        isReportSecVisible = true;
                        isSiteSecVisible = false;
                        isExportSecVisible = false;
                        isPriceSecVisible = false;
                        AtgSchedulerDetailsModel.IsEventRetries = false;
                        AtgSchedulerDetailsModel.IsPollBtnVisible = false;
                        IsOptLinkEventEnables = true;
                        InvokePropertyChanged("LinkEventDetails");
                    }
                    else if (SelectedEvent_Type.EventTypes == "Export Data")
                    {
                        isExportSecVisible = true;
                        isSiteSecVisible = false;
                        isReportSecVisible = false;
                        isPriceSecVisible = false;
                        AtgSchedulerDetailsModel.IsExportFilterCriteria = true;
                        AtgSchedulerDetailsModel.IsRangeOptions = false;
                        AtgSchedulerDetailsModel.IsEventRetries = false;
                        AtgSchedulerDetailsModel.IsPollBtnVisible = false;
                        IsOptLinkEventEnables = false;
                    }
                    else if (SelectedEvent_Type.EventTypes == "Send Prices")
                    {
                        isPriceSecVisible = true;
                        isSiteSecVisible = false;
                        isReportSecVisible = false;
                        isExportSecVisible = false;
                        AtgSchedulerDetailsModel.IsEventRetries = true;
                        AtgSchedulerDetailsModel.IsPollBtnVisible = false;
                        IsOptLinkEventEnables = false;
                    }
                    else
                    {
                        isSiteSecVisible = false;
                        isExportSecVisible = false;
                        isReportSecVisible = false;
                        AtgSchedulerDetailsModel.IsEventRetries = true;
                        isPriceSecVisible = false;
                        IsOptLinkEventEnables = false;
                        if (Publicvalues.SchedulerType == "FSC")
                        {
                            AtgSchedulerDetailsModel.IsPollBtnVisible = true;
                        }
                        else
                        {
                            AtgSchedulerDetailsModel.IsPollBtnVisible = false;
                        }
                    }
                    // Every branch sets all four section flags through their lower-case names. The
                    // matching IsSiteSecVisible, IsExportSecVisible, IsReportSecVisible and
                    // IsPriceSecVisible notifications, plus IsPollBtnVisible, are raised here
                    // once, whichever branch ran.
                    InvokePropertyChanged("SelectedEventType");
                    InvokePropertyChanged("IsPollBtnVisible");
                    InvokePropertyChanged("IsSiteSecVisible");
                    InvokePropertyChanged("IsExportSecVisible");
                    InvokePropertyChanged("IsReportSecVisible");
                    InvokePropertyChanged("IsPriceSecVisible");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SelectedEventType", 8); }
            }
        }
        /// <summary>
        /// Uses the same first-change check as the site setter, but clears
        /// isAtgSchedulerDetailsSaved on every assignment. That includes the call absorbed during
        /// initialization.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedEventRetrie
        {
            get { return SelectedEvent_Retrie; }
            set { SelectedEvent_Retrie = value; if (AtgSchedulerDetailsModel.NewContent != Resources.Save && !isInitilizeAtgSchedulerViewModel) { AtgSchedulerDetailsModel.NewContent = Resources.Save; } else { isInitilizeAtgSchedulerViewModel = false; } isAtgSchedulerDetailsSaved = false; InvokePropertyChanged("SelectedEventRetrie"); }
        }
        /// <summary>
        /// The selected history row; it is only stored and announced.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedEventHistoryDataCollection
        {
            get { return SelectedEvent_History; }
            set { SelectedEvent_History = value; InvokePropertyChanged("SelectedEventHistoryDataCollection"); }
        }
        /// <summary>
        /// Picks the recurrence panel from EventTimeSchedle. "Weeks" shows the week panel with
        /// IsEventExecRegIntervel on. "Months" shows the month panel with it off. Any other value
        /// hides both panels and keeps the regular interval on. A null value throws at the first
        /// comparison and is logged.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedEventSchedules
        {
            get { return SelectedEvent_Schedules; }
            set
            {
                try
                {
                    SelectedEvent_Schedules = value;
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
                    // Same first-change check as the site setter: while initializing, the first
                    // call only clears isInitilizeAtgSchedulerViewModel.
                    if (AtgSchedulerDetailsModel.NewContent != Resources.Save && !isInitilizeAtgSchedulerViewModel)
                    {
                        AtgSchedulerDetailsModel.NewContent = Resources.Save;
                        isAtgSchedulerDetailsSaved = false;
                    }
                    else { isInitilizeAtgSchedulerViewModel = false; }
                    // The week and month flags are assigned through lower-case names, so
                    // IsWeekVisible and IsMonthVisible are raised by hand after the selection
                    // itself.
                    InvokePropertyChanged("SelectedEventSchedules");
                    InvokePropertyChanged("IsWeekVisible");
                    InvokePropertyChanged("IsMonthVisible");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SelectedEventSchedules", 8); }
            }
        }
        /// <summary>
        /// The week picked for a weekly schedule; it is only stored and announced.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedEventWeek
        {
            get { return SelectedEvent_Week; }
            set { SelectedEvent_Week = value; InvokePropertyChanged("SelectedEventWeek"); }
        }
        /// <summary>
        /// The day of the week picked for the schedule; it is only stored and announced.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedEventDayWeek
        {
            get { return SelectedEvent_DayWeek; }
            set { SelectedEvent_DayWeek = value; InvokePropertyChanged("SelectedEventDayWeek"); }
        }
        /// <summary>
        /// The export site picked from ExportSites.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedExportSites
        {
            get { return Selected_ExportSites; }
            set { Selected_ExportSites = value; InvokePropertyChanged("SelectedExportSites"); }
        }
        /// <summary>
        /// The value is stored before BindEventHistoryData is called. The change is raised only if
        /// that call returns without throwing.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedHistorySites
        {
            get { return Selected_HistorySites; }
            set
            {
                try
                {
                    Selected_HistorySites = value;
                    BindEventHistoryData();
                    InvokePropertyChanged("SelectedHistorySites");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "AtgSchedulerDetailsViewModel", "SelectedHistorySites", 8); }
            }
        }
        /// <summary>
        /// The export account picked from ExportAccounts.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedExportAccounts
        {
            get { return Selected_ExportAccounts; }
            set { Selected_ExportAccounts = value; InvokePropertyChanged("SelectedExportAccounts"); }
        }
        /// <summary>
        /// The export data type picked from DataExportTypes.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedDataExportType
        {
            get { return SelectedData_ExportType; }
            set { SelectedData_ExportType = value; InvokePropertyChanged("SelectedDataExportType"); }
        }
        /// <summary>
        /// The export status picked from ExportStatus.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedExportStatus
        {
            get { return Selected_ExportStatus; }
            set { Selected_ExportStatus = value; InvokePropertyChanged("SelectedExportStatus"); }
        }
        /// <summary>
        /// Changing the search type clears the text through the SearchFilter setter. That setter
        /// re-filters with an empty string, clears the row selection and marks the screen as saved.
        /// </summary>
        public AtgSchedulerDetailsModel SelectedSearchType
        {
            get { return SelectedScheduler_SearchType; }
            set { SelectedScheduler_SearchType = value; SearchFilter = ""; InvokePropertyChanged("SelectedSearchType"); }
        }
        /// <summary>
        /// Switches the export file naming between "Custom" and "Default" through
        /// ExportFileNameBind and records strExportType as "C" or "D". DataExportTypes is raised in
        /// both cases so its list rebinds. There is no try/catch, so an exception from
        /// ExportFileNameBind reaches the caller.
        /// </summary>
        public bool IsCustomExport
        {
            get { return iscustomExport; }
            set
            {
                iscustomExport = value; strExportType = string.Empty;
                if (iscustomExport == true) { ExportFileNameBind("Custom"); strExportType = "C"; InvokePropertyChanged("DataExportTypes"); }
                else { ExportFileNameBind("Default"); strExportType = "D"; InvokePropertyChanged("DataExportTypes"); }
                InvokePropertyChanged("IsCustomExport");
            }
        }
        /// <summary>
        /// Option lists for the report-parameter pickers: product range start and end, users, user
        /// names, cities, organisations, titles, year, month and relative date. Each list is
        /// replaced whole and announced under its own name, including the lower-case startId and
        /// endId.
        /// </summary>
        public List<ReportDetailsModel> startId
        {
            get { return rpt_startprodid; }
            set { rpt_startprodid = value; InvokePropertyChanged("startId"); }
        }
        public List<ReportDetailsModel> Userid
        {
            get { return rpt_userid; }
            set { rpt_userid = value; InvokePropertyChanged("Userid"); }
        }
        public List<ReportDetailsModel> Nameusers
        {
            get { return rpt_nameusers; }
            set { rpt_nameusers = value; InvokePropertyChanged("Nameusers"); }
        }
        public List<ReportDetailsModel> Cityid
        {
            get { return rpt_city; }
            set { rpt_city = value; InvokePropertyChanged("Cityid"); }
        }
        public List<ReportDetailsModel> Organisationid
        {
            get { return rpt_organisation; }
            set { rpt_organisation = value; InvokePropertyChanged("Organisationid"); }
        }
        public List<ReportDetailsModel> Titleid
        {
            get { return rpt_title; }
            set { rpt_title = value; InvokePropertyChanged("Titleid"); }
        }
        public List<ReportDetailsModel> endId
        {
            get { return rpt_endprodid; }
            set { rpt_endprodid = value; InvokePropertyChanged("endId"); }
        }
        public List<ReportDetailsModel> YearSearchType
        {
            get { return rptyear; }
            set { rptyear = value; InvokePropertyChanged("YearSearchType"); }
        }
        public List<ReportDetailsModel> MonthSearchType
        {
            get { return rptmonth; }
            set { rptmonth = value; InvokePropertyChanged("MonthSearchType"); }
        }
        public List<ReportDetailsModel> RelativeDate
        {
            get { return rptrelativedate; }
            set { rptrelativedate = value; InvokePropertyChanged("RelativeDate"); }
        }
        /// <summary>
        /// Enable flags for the user-related and product-range pickers. IsUser sets the user, city,
        /// organisation and title flags together.
        /// </summary>
        public bool IsUserEnable
        {
            get { return isUserEnable; }
            set { isUserEnable = value; InvokePropertyChanged("IsUserEnable"); }
        }
        public bool IsStartProdEnable
        {
            get { return isstartprodEnable; }
            set { isstartprodEnable = value; InvokePropertyChanged("IsStartProdEnable"); }
        }
        public bool IsEndProdEnable
        {
            get { return isendprodenable; }
            set { isendprodenable = value; InvokePropertyChanged("IsEndProdEnable"); }
        }
        public bool IsCityEnable
        {
            get { return isCityEnable; }
            set { isCityEnable = value; InvokePropertyChanged("IsCityEnable"); }
        }
        public bool IsOraganisationEnable
        {
            get { return isorganisationenable; }
            set { isorganisationenable = value; InvokePropertyChanged("IsOraganisationEnable"); }
        }
        public bool IsTitleEnable
        {
            get { return istitleenable; }
            set { istitleenable = value; InvokePropertyChanged("IsTitleEnable"); }
        }
        /// <summary>
        /// True stores the string "true" in Publicvalues.Rptvar and disables the city, user,
        /// organisation and title pickers. False stores "false" and enables them. The flags are set
        /// through their properties, so each raises its own change before IsUser does.
        /// </summary>
        public bool IsUser
        {
            get
            { return isuser; }
            set
            {
                isuser = value;
                if (isuser == true)
                {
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
        /// The current report parameters. SelectedReportDataCollection clears StartingDate and
        /// EndingDate here whenever a report is picked.
        /// </summary>
        public ReportDetailsModel ReportDetailsModel
        {
            get { return report_Data; }
            set
            {
                report_Data = value;
                InvokePropertyChanged("ReportDetailsModel");
            }
        }
        /// <summary>
        /// Visibility flags for the account, site and product grids in the report-parameter area.
        /// </summary>
        public bool IsAcctGrdVisible
        {
            get { return isAcctGrdVisible; }
            set
            {
                isAcctGrdVisible = value;
                InvokePropertyChanged("IsAcctGrdVisible");
            }
        }
        public bool IsSiteGrdVisible
        {
            get { return isSiteGrdVisible; }
            set
            {
                isSiteGrdVisible = value;
                InvokePropertyChanged("IsSiteGrdVisible");
            }
        }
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
        /// Product date and year grids. Both are hidden when the report selection becomes null.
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
        /// Data, gross/net, grid-name, grid-type and user-name grid flags. Only IsGrossNetVisible,
        /// IsNameofGridVisible and IsGridTypeOVisible among these are reset when no report is
        /// selected.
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
        /// Backing value for IsAdminGridVisible; it starts hidden.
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
        /// <summary>
        /// Account-type flags for the yearly and monthly choices. Both are cleared when the report
        /// selection becomes null.
        /// </summary>
        public bool IsAccntTypeSelected
        {
            get { return Isaccnttypeselected; }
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
        /// <summary>
        /// Relative-date grid flag. It is also cleared when no report is selected.
        /// </summary>
        public bool IsRelativedateGrdVisible
        {
            get { return Isrelativedategrdvisible; }
            set
            {
                Isrelativedategrdvisible = value;
                InvokePropertyChanged("IsRelativedateGrdVisible");
            }
        }
        #endregion Bind Data
        #endregion Properties
    }
}
