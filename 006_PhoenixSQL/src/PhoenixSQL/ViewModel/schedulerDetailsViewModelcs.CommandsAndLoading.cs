/*
 * Builds and fills the scheduler form for the scheduler type in Publicvalues.SchedulerType.
 * LoadData builds the option lists once. GetSchedulerInfo reads the scheduled events into
 * schedulerinfoList and a display list. fillschedulerData copies one of those rows onto
 * SchedulerDetailsModel and the selected items, or clears the form for a new event. The shared
 * sOPMode field records whether the next save inserts or updates: NewCommandExecuted and the
 * clearing step of fillschedulerData set it to "Insert", and a found row sets it to "Update".
 * LoadReportData and CalCulateRelativeDate serve the report options, and the radio-pair properties
 * keep their paired flags consistent.
 */
namespace PhoenixSQL.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using PhoenixNextGen.PhoenixCore;
    using PhoenixSQL.Data;
    using PhoenixSQL.Model;
    using PhoenixSQL.Properties;

    /// <summary>
    /// The scheduler screen's members that no other piece holds: the list of scheduled events and
    /// the form that a chosen event fills, the lists the form offers (sites, price zones, events to
    /// link to, search columns, report dates), the New command and the report date options. One
    /// view model serves the FSC and the ATG scheduler (Publicvalues.SchedulerType).
    /// </summary>
    partial class schedulerDetailsViewModelcs : INotifyPropertyChanged
    {
        #region Report options

        /// <summary>
        /// A null value, as when the lists are rebuilt, leaves the end of the range enabled, so
        /// only an entry whose StartProdId is exactly "All" disables it.
        /// </summary>
        public ReportDetailsModel SelectedStartProdId
        {
            get { return SelectedStart_ProdId; }
            set
            {
                SelectedStart_ProdId = value;
                // "All" needs no end of the range.
                IsEndProdEnable = value == null || value.StartProdId != "All";
                InvokePropertyChanged("SelectedStartProdId");
            }
        }

        public ReportDetailsModel SelectedEndProdId { get { return SelectedEnd_ProdId; } set { SelectedEnd_ProdId = value; InvokePropertyChanged("SelectedEndProdId"); } }
        public ReportDetailsModel SelectedRealtiveDate { get { return Selectedrelative_date; } set { Selectedrelative_date = value; InvokePropertyChanged("SelectedRealtiveDate"); } }
        public ReportDetailsModel SelectedYearType { get { return selectedyeartype; } set { selectedyeartype = value; InvokePropertyChanged("SelectedYearType"); } }
        public ReportDetailsModel SelectedMonthType { get { return selectedmonthtype; } set { selectedmonthtype = value; InvokePropertyChanged("SelectedMonthType"); } }
        /// <summary>
        /// These setters write their backing fields and raise their own notification; Isstand and
        /// IsRltv write the same fields directly, which is why those setters raise these
        /// notifications themselves.
        /// </summary>
        public bool IsProductDatepkrVisible { get { return Is_productdatepkr; } set { Is_productdatepkr = value; InvokePropertyChanged("IsProductDatepkrVisible"); } }
        public bool IsRadBtnchk { get { return IsRad_Btnchk; } set { IsRad_Btnchk = value; InvokePropertyChanged("IsRadBtnchk"); } }

        /// <summary>
        /// Standard dates (the typed range) and relative dates (a range counted back from the day
        /// the report runs) are a radio pair.
        /// </summary>
        public bool Isstand
        {
            get { return isstandrad; }
            set
            {
                // Only a true value clears the partner, so setting Isstand to false does not
                // switch IsRltv on and both can end up false.
                isstandrad = value;
                if (isstandrad)
                {
                    isRltvrad = false;
                    // Backing fields are written here instead of the properties, so the four
                    // notifications below are the only ones raised for this change.
                    IsRad_Btnchk = false;
                    Is_productdatepkr = true;
                }
                InvokePropertyChanged("Isstand");
                InvokePropertyChanged("IsRltv");
                InvokePropertyChanged("IsRadBtnchk");
                InvokePropertyChanged("IsProductDatepkrVisible");
            }
        }

        public bool IsRltv
        {
            get { return isRltvrad; }
            set
            {
                isRltvrad = value;
                if (isRltvrad)
                {
                    // Mirror of Isstand: relative dates hide the date pickers and set the radio
                    // check flag instead.
                    isstandrad = false;
                    IsRad_Btnchk = true;
                    Is_productdatepkr = false;
                }
                InvokePropertyChanged("IsRltv");
                InvokePropertyChanged("Isstand");
                InvokePropertyChanged("IsRadBtnchk");
                InvokePropertyChanged("IsProductDatepkrVisible");
            }
        }

        /// <summary>Gross and net volumes are a radio pair (tank reports).</summary>
        public bool IsGross
        {
            get { return isgross; }
            set
            {
                // Unlike the date pair, false here also sets the partner, so after either setter
                // runs exactly one of gross and net is true.
                isgross = value;
                isnet = !value;
                InvokePropertyChanged("IsGross");
                InvokePropertyChanged("IsNet");
            }
        }

        public bool IsNet
        {
            get { return isnet; }
            set
            {
                isnet = value;
                isgross = !value;
                InvokePropertyChanged("IsNet");
                InvokePropertyChanged("IsGross");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Starts a new event: the form is cleared and the next save inserts.
        /// </summary>
        private void NewCommandExecuted()
        {
            try
            {
                IsCustomExport = false;
                SelectedSchedulerDataCollection = null;
                // The save path decides between insert and update from this field, so it must be
                // set whatever the form clears.
                sOPMode = "Insert";
                SchedulerDetailsModel.NewContent = Resources.Save;
                isSchedulerDetailsSaved = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failure leaves the fields
                // assigned before the throw as they are.
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "NewCommandExecuted()", 8);
            }
        }

        #endregion

        #region Loading

        /// <summary>
        /// Fills every list the form offers; runs once, from the constructor.
        /// </summary>
        private void LoadData()
        {
            LoadAllData();
            loadEventType();
            LoadEventRetries();
            loadSchedules();
            loadEventExportTypes();
            loadSites();
            loadPriceZones();
            // Poll ID 0 excludes no event by its own ID; if schedulerinfoList is still null at
            // this point, the list holds only the Select entry.
            LoadLinkToEvents(0);

            // The search column choices are rebuilt on each call, and the first one becomes the
            // selected column.
            scheduler_searchType = new List<SchedulerDetailsModel>();
            foreach (string sSearch in new string[] { Resources.ShdlrPollId, Resources.ShdlrEventName, Resources.ShdlrEnabled, Resources.ShdlrLastResult, Resources.ShdlrExecute })
            {
                scheduler_searchType.Add(new SchedulerDetailsModel() { SearchType = sSearch });
            }
            SelectedScheduler_SearchType = scheduler_searchType.FirstOrDefault();
            // The search text starts empty (not null): the list is filtered with it after an update.
            Scheduler_Search = string.Empty;

            // Year, month and relative-date choices of the report options; the position of a
            // relative date is its ID ("R" + ID is stored, and the engine counts the range from it).
            rptyear = new List<ReportDetailsModel>();
            // A "0" entry comes before the years and is the default choice.
            rptyear.Add(new ReportDetailsModel { YearType = "0", YearTypeID = "0" });
            // Counts down from the current year: if the year is Y, the entries are Y through Y-10,
            // eleven years after the "0" entry.
            for (int iYear = DateTime.Now.Year; iYear > DateTime.Now.Year - 11; iYear--)
            {
                rptyear.Add(new ReportDetailsModel { YearType = iYear.ToString(), YearTypeID = iYear.ToString() });
            }
            // The backing field is set directly, so no change notification is raised for the
            // default choice.
            selectedyeartype = rptyear.FirstOrDefault();
            rptmonth = new List<ReportDetailsModel>();
            rptmonth.Add(new ReportDetailsModel { MonthType = "Current Month", MonthTypeID = "Current Month" });
            rptmonth.Add(new ReportDetailsModel { MonthType = "Previous Month", MonthTypeID = "Previous Month" });
            for (int iMonth = 1; iMonth <= 12; iMonth++)
            {
                // Year 2000 only supplies a valid date for formatting the abbreviated month name
                // in the current culture; the IDs run from "1" for January to "12" for December,
                // after the two text IDs.
                rptmonth.Add(new ReportDetailsModel { MonthType = new DateTime(2000, iMonth, 1).ToString("MMM"), MonthTypeID = iMonth.ToString() });
            }
            selectedmonthtype = rptmonth.FirstOrDefault();
            rptrelativedate = new List<ReportDetailsModel>();
            string[] sRelativeDates = { "Today", "Yesterday", "Previous 2 Days", "Previous 3 Days", "Previous 4 Days", "Previous 5 Days", "Previous 6 Days",
                "Current Week", "Previous Week", "Previous 2 Weeks", "Previous 3 Weeks", "Current Month", "Previous Month", "Previous 2 Months",
                "Previous 3 Months", "Previous Quarter", "Current Year", "Previous Year" };
            // The ID is the array index, from "Today" as "0" and "Yesterday" as "1" to "Previous
            // Year" as "17"; the switch in CalCulateRelativeDate reads these IDs, so reordering
            // the array changes which range each name yields.
            for (int i = 0; i < sRelativeDates.Length; i++)
            {
                rptrelativedate.Add(new ReportDetailsModel { RelativeDateType = sRelativeDates[i], RelativeDateTypeID = i.ToString() });
            }
            Selectedrelative_date = rptrelativedate.FirstOrDefault();
            // The start and end ID lists stay empty until LoadReportData fills them for a chosen
            // report.
            rpt_startprodid = new List<ReportDetailsModel>();
            rpt_endprodid = new List<ReportDetailsModel>();

            IsExecuteOnce = true;
            SchedulerDetailsModel.IsEventEnabled = true;
        }

        /// <summary>
        /// The scheduled events of the scheduler type shown (Admin.GetScheduledEvents); the rows
        /// are kept in SchedulerData for the form.
        /// </summary>
        private void GetSchedulerInfo()
        {
            // Only the first table of the returned set is read.
            DataSet dsEvents = objClsAdmin.GetScheduledEvents(Publicvalues.SchedulerType);
            // The rows are kept as they come, because fillschedulerData and LoadLinkToEvents read
            // columns the display items do not carry.
            schedulerinfoList = dsEvents.Tables[0].AsEnumerable().ToList();
            schedulerdatacollection = new List<SchedulerDetailsModel>();
            foreach (DataRow dr in schedulerinfoList)
            {
                schedulerdatacollection.Add(new SchedulerDetailsModel()
                {
                    ListEventPollID = dr["Poll_ID"].ToString(),
                    ListEventName = dr["EventName"].ToString(),
                    ListEventEnabled = Convert.ToBoolean(dr["Enabled"]) ? "Yes" : "No",
                    ListEventNextDue = dr["NextDue"].ToString(),
                    ListEventLastResult = dr["LastResult"].ToString(),
                    ListExecuteEvent = dr["Execute"].ToString()
                });
            }
            // A second list over the same item objects, so either list can be replaced without
            // touching the other.
            tempschedulerdatacollection = new List<SchedulerDetailsModel>(schedulerdatacollection);
            objTotalNoOfRecordCount.PageName = Publicvalues.SchedulerType == "ATG" ? PageNamesModel.AtgSchedulerInfo : PageNamesModel.FscSchedulerInfo;
            // The status reads NoofRecords followed by the count, so twelve events end it with
            // "12".
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + schedulerdatacollection.Count;
            // The same text is written here for the ATG scheduler too.
            Publicvalues.FscSchedulerRecordCount = objTotalNoOfRecordCount.statusMsg;
        }

        /// <summary>
        /// The sites an event can run on: for the ATG scheduler the sites with a tank gauge.
        /// </summary>
        private void loadSites()
        {
            sitedatacollection = new List<SchedulerDetailsModel>();
            foreach (DataRow dr in new Pumps().GetSiteIdForPumps1("1", Publicvalues.SchedulerType).Tables[0].Rows)
            {
                sitedatacollection.Add(new SchedulerDetailsModel()
                {
                    EventSiteID = dr["SiteId"].ToString(),
                    EventSiteShortName = dr["ShortName"].ToString(),
                    EventSite = dr["Name"].ToString(),
                    FSCType = dr["FSCType"].ToString()
                });
            }
            // Rebuilding the sites resets the all-sites state; the notification lets a bound
            // all-sites box uncheck.
            fload = false;
            isAllSiteSelected = false;
            InvokePropertyChanged("IsAllSiteSelected");
        }

        /// <summary>
        /// The price zones a Send Prices event can send.
        /// </summary>
        private void loadPriceZones()
        {
            int iTotal;
            pricedatacollection = new List<SchedulerDetailsModel>();
            // Asks for 500 rows sorted by Id ascending; the total count returned through iTotal is
            // not used.
            foreach (DataRow dr in new Site().GetPriceZones(0, 500, out iTotal, "Id", "Asc").Tables[0].Rows)
            {
                pricedatacollection.Add(new SchedulerDetailsModel() { EventPriceZoneID = dr["Id"].ToString(), EventPriceZoneName = dr["ZoneName"].ToString() });
            }
        }

        /// <summary>
        /// The events a report can be linked to (it then runs after them): every other event of
        /// the list, after a "&lt;--Select--&gt;" entry with ID "0".
        /// </summary>
        private void LoadLinkToEvents(int iPollId)
        {
            event_LinkEventDetails = new List<SchedulerDetailsModel>();
            event_LinkEventDetails.Add(new SchedulerDetailsModel() { LinkData = "<--Select-->", LinkDataID = "0" });
            if (schedulerinfoList != null)
            {
                foreach (DataRow dr in schedulerinfoList)
                {
                    // The event itself and every PrintReport or ExportData event are left out. For
                    // example, with events 3 (a poll), 5 (a report) and 7 (an export),
                    // LoadLinkToEvents(3) leaves only the Select entry.
                    if (Convert.ToInt32(dr["Poll_ID"]) != iPollId && dr["EventType"].ToString() != "PrintReport" && dr["EventType"].ToString() != "ExportData")
                        event_LinkEventDetails.Add(new SchedulerDetailsModel() { LinkData = dr["EventName"].ToString(), LinkDataID = dr["Poll_ID"].ToString() });
                }
            }
            // The selection goes back to the Select entry through the backing field, hence both
            // notifications below.
            selectedLinkEventDetails = event_LinkEventDetails.FirstOrDefault();
            InvokePropertyChanged("LinkEventDetails");
            InvokePropertyChanged("SelectedLinkEventDetails");
        }

        /// <summary>
        /// The start and end IDs the chosen report offers, read from Reports.RptModule as the
        /// report screen reads them: card reports by their card filter, user reports from the
        /// user lists, the others from the accounts (Accounts reports of types 1 to 4 have filled
        /// theirs already).
        /// </summary>
        private void LoadReportData()
        {
            // Without a chosen report, the existing lists and selections stay as they are.
            if (SelectedReportDataCollection == null)
                return;
            string sModule = SelectedReportDataCollection.EventReportModuleName;
            string sType = SelectedReportDataCollection.EventReportType;
            // These Accounts reports return before anything is reset, so the start and end lists
            // they already hold are kept.
            if (sModule == "Accounts" && (sType == "1" || sType == "2" || sType == "3" || sType == "4"))
                return;
            DataSet ds = new PhoenixNextGen.PhoenixCore.Reports().RptModule(sModule, "ReportName", "Asc", "1");
            // An index of -1 means the report offers no ID table; the start box is then disabled.
            int iTable = -1;
            string sIdColumn = "AcctNum", sNameColumn = "AcctName";
            if (sModule == "Cards")
            {
                // Each card filter letter selects one table of the returned set; a filter not in
                // the map leaves the index at -1.
                Dictionary<string, int> dictCardTables = new Dictionary<string, int>() { { "D", 8 }, { "V", 9 }, { "S", 10 }, { "G", 11 }, { "Z", 12 }, { "A", 13 }, { "B", 7 } };
                string sFilter = SelectedReportDataCollection.EventCardFilter ?? string.Empty;
                // The filter is stored even when it matches no table, including the empty string
                // when the report has none.
                Publicvalues.RptCardFilter = sFilter;
                if (dictCardTables.ContainsKey(sFilter))
                    iTable = dictCardTables[sFilter];
            }
            else if (sModule == "Administrator")
            {
                // Administrator reports read their user lists from tables 2 to 6 and leave the
                // table index at -1, so their start and end lists hold only the Select entry.
                rpt_userid = ds.Tables[2].AsEnumerable().Select(r => new ReportDetailsModel { StartProdId = r["UserName"].ToString(), StartProdIdNum = r["UserName"].ToString() }).ToList();
                rpt_nameusers = ds.Tables[3].AsEnumerable().Select(r => new ReportDetailsModel { StartProdId = r["Name"].ToString(), StartProdIdNum = r["Name"].ToString() }).ToList();
                rpt_city = ds.Tables[4].AsEnumerable().Select(r => new ReportDetailsModel { StartProdId = r["City"].ToString(), StartProdIdNum = r["City"].ToString() }).ToList();
                rpt_organisation = ds.Tables[5].AsEnumerable().Select(r => new ReportDetailsModel { StartProdId = r["Organization"].ToString(), StartProdIdNum = r["Organization"].ToString() }).ToList();
                rpt_title = ds.Tables[6].AsEnumerable().Select(r => new ReportDetailsModel { StartProdId = r["Title"].ToString(), StartProdIdNum = r["Title"].ToString() }).ToList();
                InvokePropertyChanged("Userid");
                InvokePropertyChanged("Nameusers");
                InvokePropertyChanged("Cityid");
                InvokePropertyChanged("Organisationid");
                InvokePropertyChanged("Titleid");
            }
            else if (sModule != "Support Tables" && sModule != "Transactions")
            {
                // Every other module except Support Tables and Transactions reads table 7, with
                // AcctNum as the ID and AcctName as the name, as card reports do.
                iTable = 7;
            }

            rpt_startprodid = new List<ReportDetailsModel>();
            rpt_endprodid = new List<ReportDetailsModel>();
            rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "<--Select-->", StartProdIdNum = "<--Select-->" });
            rpt_endprodid.Add(new ReportDetailsModel { EndProdId = "<--Select-->", EndProdIdNum = "<--Select-->" });
            // If the table is missing or empty, only the Select entries remain, but the start box
            // is still enabled when an index was chosen.
            if (iTable >= 0 && ds.Tables.Count > iTable && ds.Tables[iTable].Rows.Count > 0)
            {
                // "All" goes only into the start list, where choosing it disables the end of the
                // range.
                rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                foreach (DataRow dr in ds.Tables[iTable].Rows)
                {
                    // Rows whose ID is "Global Card" are left out of both lists.
                    if (dr[sIdColumn].ToString() == "Global Card")
                        continue;
                    rpt_startprodid.Add(new ReportDetailsModel { StartProdId = dr[sIdColumn].ToString(), StartProdIdNum = dr[sNameColumn].ToString() });
                    rpt_endprodid.Add(new ReportDetailsModel { EndProdId = dr[sIdColumn].ToString(), EndProdIdNum = dr[sNameColumn].ToString() });
                }
            }
            IsStartProdEnable = iTable >= 0;
            // Set through the properties so notifications are raised; the Select entry is not
            // "All", so this also re-enables the end box.
            SelectedStartProdId = rpt_startprodid.FirstOrDefault();
            SelectedEndProdId = rpt_endprodid.FirstOrDefault();
            InvokePropertyChanged("startId");
            InvokePropertyChanged("endId");
        }

        /// <summary>
        /// The range of the chosen relative date as "start;end" (MM/dd/yyyy HH:mm:ss), counted
        /// back from today as the engine counts it when the report runs.
        /// </summary>
        private string CalCulateRelativeDate()
        {
            // Every range is whole days: the start gets 00:00:00 and the end 23:59:59. Cases that
            // set no end keep today as the end, giving a range up to today.
            DateTime dtToday = DateTime.Today;
            DateTime dtStart = dtToday;
            DateTime dtEnd = dtToday;
            // Sunday is day 0, so subtracting this number reaches the Sunday that starts the
            // current week. On a Wednesday it is 3.
            int iWeekStart = (int)dtToday.DayOfWeek;
            DateTime dtMonth = new DateTime(dtToday.Year, dtToday.Month, 1);
            // The first month of the quarter: for May, ((5-1)/3)*3+1 gives 4, so the quarter
            // starts on April 1.
            DateTime dtQuarter = new DateTime(dtToday.Year, ((dtToday.Month - 1) / 3) * 3 + 1, 1);
            // A null choice counts as "0", and any ID without a case also falls through, so both
            // give today to today.
            switch (SelectedRealtiveDate == null ? "0" : SelectedRealtiveDate.RelativeDateTypeID)
            {
                case "1": dtStart = dtToday.AddDays(-1); dtEnd = dtStart; break;
                case "2": case "3": case "4": case "5": case "6":
                    // The ID is the number of days: "3" runs from three days ago to yesterday,
                    // three whole days that exclude today.
                    dtStart = dtToday.AddDays(-Convert.ToInt32(SelectedRealtiveDate.RelativeDateTypeID)); dtEnd = dtToday.AddDays(-1); break;
                case "7": dtStart = dtToday.AddDays(-iWeekStart); break;
                case "8": case "9": case "10":
                    int iWeeks = Convert.ToInt32(SelectedRealtiveDate.RelativeDateTypeID) - 7;
                    // IDs 8 to 10 give 1 to 3 weeks. On a Wednesday with ID 8, the start is today
                    // minus 3 minus 7, the previous Sunday, and the end is today minus 4, the
                    // previous Saturday.
                    dtStart = dtToday.AddDays(-iWeekStart - 7 * iWeeks); dtEnd = dtToday.AddDays(-iWeekStart - 1); break;
                case "11": dtStart = dtMonth; break;
                case "12": case "13": case "14":
                    // 11 minus the ID gives -1, -2 or -3 months from the first of this month, and
                    // the end is the last day of the previous month.
                    dtStart = dtMonth.AddMonths(11 - Convert.ToInt32(SelectedRealtiveDate.RelativeDateTypeID)); dtEnd = dtMonth.AddDays(-1); break;
                // In May the quarter starts April 1, so the range runs from January 1 to March 31.
                case "15": dtStart = dtQuarter.AddMonths(-3); dtEnd = dtQuarter.AddDays(-1); break;
                case "16": dtStart = new DateTime(dtToday.Year, 1, 1); break;
                case "17": dtStart = new DateTime(dtToday.Year - 1, 1, 1); dtEnd = new DateTime(dtToday.Year - 1, 12, 31); break;
            }
            return dtStart.ToString("MM/dd/yyyy") + " 00:00:00;" + dtEnd.ToString("MM/dd/yyyy") + " 23:59:59";
        }

        #endregion

        #region The form of an event

        /// <summary>
        /// Fills the form with the event of the given poll ID from SchedulerData, or clears it
        /// for a new event ("0"). A shown event is saved as an update; its Save button reads New
        /// until something is changed.
        /// </summary>
        private void fillschedulerData(string sEventPollId)
        {
            // The form is cleared first, so an event shows only what it stores.
            sPollID = string.Empty;
            sOPMode = "Insert";
            SchedulerDetailsModel.EventName = string.Empty;
            SchedulerDetailsModel.IsEventEnabled = true;
            SchedulerDetailsModel.TimeStamp = string.Empty;
            SelectedEventType = event_Type.FirstOrDefault();
            // The fourth retry entry is the default, so event_Retrie must hold at least four
            // entries here.
            SelectedEventRetrie = event_Retrie[3];
            IsExecuteOnce = true;
            SchedulerDetailsModel.EventExecOnceDate = string.Empty;
            IsDay = true;
            SchedulerDetailsModel.EventDay = string.Empty;
            // Each name must match a bool property of SchedulerDetailsModel: if a property is
            // renamed, GetProperty returns null for the old name and the call on the next line
            // throws.
            foreach (string sDay in new string[] { "IsEventSunday", "IsEventMonday", "IsEventTuesday", "IsEventWednesday", "IsEventThursday", "IsEventFriday", "IsEventSaturday",
                "IsEventJanuary", "IsEventFebruary", "IsEventMarch", "IsEventApril", "IsEventMay", "IsEventJune", "IsEventJuly", "IsEventAugust", "IsEventSeptember",
                "IsEventOctober", "IsEventNovember", "IsEventDecember", "UpdatecrdAftrPoll", "GaugePollAftrFSC", "CalMPGBeforeReports", "IsSucessfullComplete",
                "IsEventFleet", "IsEventExportAll", "IsEventNWTrans", "IsEventManulTrans" })
            {
                typeof(SchedulerDetailsModel).GetProperty(sDay).SetValue(SchedulerDetailsModel, false, null);
            }
            // The check marks are cleared on the items themselves; the notifications at the end
            // make the view re-read both lists.
            foreach (SchedulerDetailsModel site in SiteDataCollection)
                site.IsSiteSelected = false;
            foreach (SchedulerDetailsModel zone in PriceDataCollection)
                zone.IsPriceSelected = false;
            SelectedReportDataCollection = null;
            DeleteBtnContent = Resources.Delete;

            // A null or "0" ID, or no loaded rows, finds no row, so the form stays cleared and in
            // Insert mode.
            DataRow dr = (sEventPollId == null || sEventPollId == "0" || schedulerinfoList == null) ? null
                : schedulerinfoList.FirstOrDefault(r => r["Poll_ID"].ToString() == sEventPollId);
            if (dr != null)
            {
                sPollID = sEventPollId;
                sOPMode = "Update";
                string sEventType = dr["EventType"].ToString();
                SchedulerDetailsModel.EventName = dr["EventName"].ToString();
                SchedulerDetailsModel.IsEventEnabled = Convert.ToBoolean(dr["Enabled"]);
                SchedulerDetailsModel.TimeStamp = dr["TimeStamp"].ToString();
                // A stored type not in the list falls back to the first type, as an unknown retry
                // count falls back to the fourth entry.
                SelectedEventType = event_Type.FirstOrDefault(t => t.EventTypesID == sEventType) ?? event_Type.FirstOrDefault();
                SelectedEventRetrie = event_Retrie.FirstOrDefault(r => r.EventRetries == dr["Retries"].ToString()) ?? event_Retrie[3];
                // IDs are matched as exact strings, so "2,5" checks the sites with IDs "2" and
                // "5", while a space after a comma would stop that ID from matching.
                string[] sSiteIds = dr["SiteIds"].ToString().Split(',');
                foreach (SchedulerDetailsModel site in SiteDataCollection)
                    site.IsSiteSelected = sSiteIds.Contains(site.EventSiteID);
                string[] sZoneIds = dr["ZoneIds"].ToString().Split(',');
                foreach (SchedulerDetailsModel zone in PriceDataCollection)
                    zone.IsPriceSelected = sZoneIds.Contains(zone.EventPriceZoneID);
                SchedulerDetailsModel.UpdatecrdAftrPoll = Convert.ToBoolean(dr["UpdateCardAfterPoll"]);
                SchedulerDetailsModel.GaugePollAftrFSC = Convert.ToBoolean(dr["PollTankGauge"]);
                SchedulerDetailsModel.CalMPGBeforeReports = Convert.ToBoolean(dr["CalculateMPG"]);

                // How often it runs.
                string sSchedule = dr["ScheduleType"].ToString();
                string sStart = dr["StartDate"] == DBNull.Value ? string.Empty : Convert.ToDateTime(dr["StartDate"]).ToString();
                // A link takes precedence over the schedule type. The link list is rebuilt with
                // this event's ID so that the event cannot be offered as a link to itself.
                if (dr["LinkedTo"] != DBNull.Value)
                {
                    IsLinkEvent = true;
                    LoadLinkToEvents(Convert.ToInt32(sEventPollId));
                    // If the stored link target is no longer offered, the Select entry is chosen.
                    SelectedLinkEventDetails = event_LinkEventDetails.FirstOrDefault(l => l.LinkDataID == dr["LinkedTo"].ToString()) ?? event_LinkEventDetails.FirstOrDefault();
                    SchedulerDetailsModel.IsSucessfullComplete = Convert.ToBoolean(dr["AfterSuccess"]);
                }
                else if (sSchedule == "Once")
                {
                    IsExecuteOnce = true;
                    SchedulerDetailsModel.EventExecOnceDate = sStart;
                }
                else if (sSchedule != string.Empty)
                {
                    IsExecuteRegular = true;
                    SelectedEventSchedules = event_Schedules.FirstOrDefault(s => s.EventTimeSchedle == sSchedule) ?? event_Schedules.FirstOrDefault();
                    SchedulerDetailsModel.EventExecRegStartDate = sStart;
                    IsUntill = dr["UntilDate"] != DBNull.Value;
                    SchedulerDetailsModel.EventExecRegUntillDate = IsUntill ? Convert.ToDateTime(dr["UntilDate"]).ToString() : string.Empty;
                    string sExecute = dr["ExecuteValue"].ToString();
                    List<string> lstParams = dr["ScheduleParams"].ToString().Split(',').ToList();
                    // Weekly parameters are day numbers from "1" for Sunday to "7" for Saturday,
                    // so "2,4" checks Monday and Wednesday.
                    if (sSchedule == "Weeks")
                    {
                        SchedulerDetailsModel.EventExecRegIntervel = sExecute;
                        string[] sDays = { "IsEventSunday", "IsEventMonday", "IsEventTuesday", "IsEventWednesday", "IsEventThursday", "IsEventFriday", "IsEventSaturday" };
                        for (int i = 0; i < sDays.Length; i++)
                            typeof(SchedulerDetailsModel).GetProperty(sDays[i]).SetValue(SchedulerDetailsModel, lstParams.Contains((i + 1).ToString()), null);
                    }
                    else if (sSchedule == "Months")
                    {
                        // Month parameters are month numbers, "1" for January to "12" for
                        // December.
                        string[] sMonths = { "IsEventJanuary", "IsEventFebruary", "IsEventMarch", "IsEventApril", "IsEventMay", "IsEventJune", "IsEventJuly",
                            "IsEventAugust", "IsEventSeptember", "IsEventOctober", "IsEventNovember", "IsEventDecember" };
                        for (int i = 0; i < sMonths.Length; i++)
                            typeof(SchedulerDetailsModel).GetProperty(sMonths[i]).SetValue(SchedulerDetailsModel, lstParams.Contains((i + 1).ToString()), null);
                        // A week day at the end ("1,6,MON") means "the n-th week day of the month".
                        string sWeekDay = lstParams.LastOrDefault(p => p.Length == 3 && !p.All(char.IsDigit));
                        // Without a week day, the execute value is the day of the month.
                        if (sWeekDay == null)
                        {
                            IsDay = true;
                            SchedulerDetailsModel.EventDay = sExecute;
                        }
                        else
                        {
                            IsThe = true;
                            // The execute value is clamped into the list before the index is
                            // taken: with five entries, "6" gives index 4, and "0" gives index 0.
                            SelectedEventDayWeek = event_DayWeek[Math.Max(0, Math.Min(event_DayWeek.Count, Convert.ToInt32(sExecute)) - 1)];
                            // Matches the first three letters of each week entry, upper-cased, so
                            // "Monday" matches "MON".
                            SelectedEventWeek = event_Weeks.FirstOrDefault(w => w.EventWeekList.Substring(0, 3).ToUpper() == sWeekDay) ?? event_Weeks.FirstOrDefault();
                        }
                    }
                    else
                    {
                        // Other regular schedules store only an interval.
                        SchedulerDetailsModel.EventExecRegIntervel = sExecute;
                    }
                }

                // What a report or an export event does.
                string[] sParams = dr["ReportParameters"].ToString().Split(';');
                // A report needs at least 13 fields; it is found by its file in field 0 and its
                // name in field 12, and stays unselected if no report matches both.
                if (sEventType == "PrintReport" && sParams.Length > 12)
                {
                    SelectedReportDataCollection = reportdatacollection.FirstOrDefault(r => r.EventReportFile == sParams[0] && r.EventReportName == sParams[12]);
                    if (SelectedReportDataCollection != null)
                        SetReportParameters(sParams);
                    // Variance settings are read only when there are at least 17 fields.
                    if (sParams.Length > 16 && SchedulerDetailsModel != null)
                    {
                        SchedulerDetailsModel.Variance = sParams[14];
                        SchedulerDetailsModel.Gallons = sParams[15];
                        SelectedVarianceType = VarianceType.FirstOrDefault(v => v.VarianceTypeID == sParams[16]) ?? VarianceType.FirstOrDefault();
                    }
                }
                else if (sEventType == "ExportData" && sParams.Length > 13)
                {
                    // A custom export stores its type after the "Custom-" prefix of field 0, so
                    // "Custom-X" gives "X"; other exports take the type from field 12.
                    bool bCustom = sParams[0].StartsWith("Custom-");
                    IsCustomExport = bCustom;
                    SelectedExportSites = ExportSites.FirstOrDefault(s => s.EventSite == sParams[1]) ?? ExportSites.FirstOrDefault();
                    SelectedExportAccounts = ExportAccounts.FirstOrDefault(a => a.EventAccount == sParams[2]) ?? ExportAccounts.FirstOrDefault();
                    SelectedExportStatus = ExportStatus.FirstOrDefault(s => s.EventExportStatusID == sParams[3]) ?? ExportStatus.FirstOrDefault();
                    SchedulerDetailsModel.IsEventNWTrans = sParams[4] == "1";
                    SchedulerDetailsModel.IsEventManulTrans = sParams[5] == "1";
                    SchedulerDetailsModel.IsEventExportAll = sParams[6] == "1";
                    SchedulerDetailsModel.EventExportStartDate = sParams[7];
                    SchedulerDetailsModel.EventExportEndDate = sParams[8];
                    // This flag is compared with "True", not with "1" as the transaction flags
                    // above are.
                    SchedulerDetailsModel.IsEventFleet = sParams[10] == bool.TrueString;
                    string sExportType = bCustom ? sParams[0].Substring("Custom-".Length) : sParams[12];
                    SelectedDataExportType = DataExportTypes.FirstOrDefault(t => t.EventExportTypes == sExportType) ?? DataExportTypes.FirstOrDefault();
                }
                SchedulerDetailsModel.NewContent = Resources.New;
            }
            // The check marks were changed on existing items, so both collections are re-announced
            // whether or not a row was found.
            InvokePropertyChanged("SiteDataCollection");
            InvokePropertyChanged("PriceDataCollection");
        }

        #endregion
    }
}
