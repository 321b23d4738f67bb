/*
 * Builds scheduler events from the administration screen and saves or deletes them.
 * InsertSchedulerInfo copies the model's fields into a fixed 33-slot string array and then passes
 * the array to objClsAdmin.SaveScheduledEvents. GetExecute, GetParameter, GetOption,
 * ScheduledRptData and ReverseSiteId encode the frequency, the options and the site, price-zone or
 * export lists for that array. DeleteSchduledEvent removes the event identified by
 * Publicvalues.SchedulerType and sPollID. After a save or delete, both reload data with
 * GetSchedulerInfo, reset the panel visibility flags on SchedulerDetailsModel and raise change
 * notifications. The helpers read the current selection properties directly, so those must be set
 * before a save is run.
 */
namespace PhoenixSQL.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using PhoenixNextGen.PhoenixCore;
    using PhoenixSQL.Data;
    using PhoenixSQL.Model;
    using PhoenixSQL.Properties;

    /// <summary>
    /// The purpose of this class is to handle all the data and operations 
    /// related to Scheduler in Administration screen.
    /// </summary>
    partial class schedulerDetailsViewModelcs : INotifyPropertyChanged
    {
        #region 'Methods..'
        /// <summary>
        /// Deletes the current event, returns the form to its first panel and reloads the grid data
        /// that the view is bound to.
        /// </summary>
        private void DeleteSchduledEvent()
        {
            // Nothing happens when no scheduler type is set, so no delete call is made and no
            // message is shown.
            if (Publicvalues.SchedulerType != null && !Publicvalues.SchedulerType.Equals(string.Empty))
            {
                // sPollID must hold a numeric string, because Convert.ToInt32 throws on any other
                // text; a null value converts to 0.
                objClsAdmin.DeleteScheduledEvent(Publicvalues.SchedulerType, Convert.ToInt32(sPollID), "sysadmin");
                GetSchedulerInfo();
                fillschedulerData("0");
                SchedulerDetailsModel.NewContent = Resources.Save;
                SchedulerDetailsModel.IsGridParamInfoVisible = true;
                SchedulerDetailsModel.IsGridFreqVisible = false;
                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                System.Windows.MessageBox.Show(Resources.DeletedRecord, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                // The scheduler info is loaded a second time, after the message box closes, just
                // before the collection change is announced to the view.
                GetSchedulerInfo();
                InvokePropertyChanged("SchedulerDataCollection");
            }
        }

        /// <summary>
        /// Encodes the form into positional slots, saves them, then handles the returned code.
        /// Slots 4 to 18 depend on whether this is a link event. Slots 12, 14, 19 and 29 depend on
        /// the event type. The Export Data path can return early without saving when
        /// ScheduledRptData produces no option string.
        /// </summary>
        public void InsertSchedulerInfo()
        {
            // The array position of each value is its meaning for SaveScheduledEvents, so slots
            // must not be reordered. Any slot not assigned on a path stays null.
            string[] sSchedulerValues = new string[33];
            sSchedulerValues[0] = SchedulerDetailsModel.EventName;
            sSchedulerValues[1] = string.Empty;
            sSchedulerValues[2] = SchedulerDetailsModel.IsEventEnabled.ToString();
            sSchedulerValues[3] = SelectedEventRetrie.EventRetries;

            // A link event stores the linked event's id in slot 4 and its completion flag in slot
            // 6. Its timing slots 7 to 10, 12, 13 and 18 are left empty.
            if (IsLinkEvent)
            {
                sSchedulerValues[4] = SelectedLinkEventDetails.LinkDataID;
                sSchedulerValues[5] = string.Empty;
                sSchedulerValues[6] = SchedulerDetailsModel.IsSucessfullComplete.ToString();
                sSchedulerValues[7] = string.Empty;
                sSchedulerValues[8] = string.Empty;
                sSchedulerValues[9] = string.Empty;
                sSchedulerValues[10] = string.Empty;
                sSchedulerValues[11] = Convert.ToString(IsUntill);
                sSchedulerValues[12] = string.Empty;
                sSchedulerValues[13] = string.Empty;
                sSchedulerValues[14] = GetOption();
                sSchedulerValues[15] = string.Empty;

                sSchedulerValues[16] = string.Empty; // FilePath

                sSchedulerValues[17] = string.Empty;
                sSchedulerValues[18] = string.Empty;
            }
            else
            {
                sSchedulerValues[4] = string.Empty;
                sSchedulerValues[5] = string.Empty;//Database logger Database logging         
                sSchedulerValues[6] = Convert.ToString(false);//Sucessfull on Completion
                // If neither execute flag is set, slots 7 to 10 and 18 stay null. If both are set,
                // the regular branch runs second and overwrites the once values.
                if (IsExecuteOnce)
                {
                    sSchedulerValues[7] = "1";
                    sSchedulerValues[8] = "Once";
                    sSchedulerValues[9] = Convert.ToDateTime(SchedulerDetailsModel.EventExecOnceDate).ToString();
                    sSchedulerValues[10] = string.Empty;
                    // For a one-time run, slot 18 repeats the run date from slot 9.
                    sSchedulerValues[18] = sSchedulerValues[9];
                }
                // Slot 7 holds the interval or month day from GetExecute, slot 8 holds the unit
                // name, and slot 9 holds the start date. Slot 10 holds the end date only when
                // IsUntill is set.
                if (IsExecuteRegular)
                {
                    sSchedulerValues[7] = GetExecute();
                    sSchedulerValues[8] = SelectedEventSchedules.EventTimeSchedle;
                    sSchedulerValues[9] = Convert.ToDateTime(SchedulerDetailsModel.EventExecRegStartDate).ToString();
                    sSchedulerValues[10] = IsUntill ? Convert.ToDateTime(SchedulerDetailsModel.EventExecRegUntillDate).ToString() : string.Empty;

                    // All four known units store the regular start date in slot 18.
                    switch (SelectedEventSchedules.EventTimeSchedle)
                    {
                        case "Hours":
                            sSchedulerValues[18] =
                                Convert.ToString(Convert.ToDateTime(SchedulerDetailsModel.EventExecRegStartDate));
                            break;
                        case "Days":
                            sSchedulerValues[18] =
                                Convert.ToString(Convert.ToDateTime(SchedulerDetailsModel.EventExecRegStartDate));
                            break;
                        case "Weeks":
                            sSchedulerValues[18] =
                                Convert.ToString(Convert.ToDateTime(SchedulerDetailsModel.EventExecRegStartDate));
                            break;
                        case "Months":
                            sSchedulerValues[18] =
                                Convert.ToString(Convert.ToDateTime(SchedulerDetailsModel.EventExecRegStartDate));
                            break;
                        // Any other unit value falls back to the one-time date, even on this
                        // regular path.
                        default:
                            sSchedulerValues[18] =
                                Convert.ToDateTime(SchedulerDetailsModel.EventExecOnceDate).ToString();
                            break;
                    }
                }
                // Slot 13 is filled only on this non-link path. It holds the weekday or month list
                // built by GetParameter.
                sSchedulerValues[11] = Convert.ToString(IsUntill);
                sSchedulerValues[13] = GetParameter();
                sSchedulerValues[14] = GetOption();
                sSchedulerValues[15] = string.Empty;

                sSchedulerValues[16] = string.Empty;// FilePath

                sSchedulerValues[17] = Convert.ToString(true);
            }
            sSchedulerValues[20] = "sysadmin";
            sSchedulerValues[21] = Publicvalues.SchedulerType;//ShedulerType
            // Slot 22 is "1" when no row is selected or the selected row has no poll id, and "0"
            // otherwise, so it marks a new event versus an existing one.
            if (SelectedSchedulerDataCollection != null)
                sSchedulerValues[22] = SelectedSchedulerDataCollection.ListEventPollID == null ? "1" : "0";
            else
                sSchedulerValues[22] = SelectedSchedulerDataCollection == null ? "1" : "0";

            string sSiteId = "";
            if (sSiteId != null && sSiteId != string.Empty)
                sSiteId = sSiteId.Substring(0, sSiteId.Length - 1);

            // sSiteId is empty here, and ReverseSiteId of an empty string returns an empty string,
            // so slot 30 is saved empty.
            sSchedulerValues[30] = ReverseSiteId(sSiteId);
            // Slot 23 carries the row's timestamp, or "0" when the model has none.
            if (SchedulerDetailsModel.TimeStamp != string.Empty)
            {
                sSchedulerValues[23] = SchedulerDetailsModel.TimeStamp;
            }
            else
            {
                sSchedulerValues[23] = "0";
            }
            // Slot 24 holds the selected row's poll id, or "0" when no row is selected or its id
            // is null or empty.
            if (SelectedSchedulerDataCollection != null)
            {
                if (SelectedSchedulerDataCollection.ListEventPollID != null && SelectedSchedulerDataCollection.ListEventPollID != string.Empty)
                {
                    sSchedulerValues[24] = SelectedSchedulerDataCollection.ListEventPollID;
                }
                else
                {
                    sSchedulerValues[24] = "0";
                }
            }
            else
            {
                sSchedulerValues[24] = "0";
            }
            // The two after-poll options are saved only for Poll Site events. Slot 25 is always
            // false.
            if (SelectedEventType.EventTypes == "Poll Site")
            {
                sSchedulerValues[25] = false.ToString();
                sSchedulerValues[26] = SchedulerDetailsModel.UpdatecrdAftrPoll.ToString();
                sSchedulerValues[27] = SchedulerDetailsModel.GaugePollAftrFSC.ToString();
            }
            else
            {
                sSchedulerValues[25] = false.ToString();
                sSchedulerValues[26] = false.ToString();
                sSchedulerValues[27] = false.ToString();
            }
            // sOPMode, such as "Insert" or "Update", is saved in slot 28 and also decides the
            // success handling below.
            sSchedulerValues[28] = sOPMode;
            // Report, export and price events put "0" in slot 19 instead of a site list. Report
            // and export events carry their parameters in slot 29.
            if (SelectedEventType.EventTypes == "Print Report")
            {
                sSchedulerValues[19] = "0";
                string sParams = ReportParametres();
                sSchedulerValues[29] = sParams;
                sSchedulerValues[12] = SchedulerDetailsModel.CalMPGBeforeReports.ToString();
            }
            else if (SelectedEventType.EventTypes == "Export Data")
            {
                // ScheduledRptData returns an empty string when there are no rows, more than 15000
                // rows, or an unmatched export type; the check below then stops the save.
                sSchedulerValues[19] = "0";
                sScheduledExpDatas = string.Empty;
                sScheduledExpDatas = ScheduledRptData();
                sSchedulerValues[29] = sScheduledExpDatas;
                sSchedulerValues[12] = SchedulerDetailsModel.CalMPGBeforeReports.ToString();
            }
            else if (SelectedEventType.EventTypes == "Send Prices")
            {
                // Selected price zone ids are appended to the option string in slot 14. For
                // example, "SendPrices;" plus zones 2 and 5 gives "SendPrices;5,2".
                sSchedulerValues[19] = "0";
                string sPriceZoneId = string.Empty;
                string sListPriceZone = string.Empty;
                // The list grows as "id," for each selected zone, so selected zones 2 and 5 give
                // "2,5,".
                foreach (SchedulerDetailsModel priceZone in PriceDataCollection)                
                {
                    if (priceZone.IsPriceSelected)
                    {
                        sPriceZoneId = sListPriceZone + priceZone.EventPriceZoneID + ",";
                        sListPriceZone = sPriceZoneId;
                    }
                }
                // Only the trailing comma is removed, and only when at least one zone was
                // selected.
                if (sPriceZoneId != null && sPriceZoneId != string.Empty)
                    sPriceZoneId = sPriceZoneId.Substring(0, sPriceZoneId.Length - 1);
                sSchedulerValues[14] = sSchedulerValues[14] + ReverseSiteId(sPriceZoneId);
                sSchedulerValues[12] = bool.FalseString;
            }
            else
            {
                //Get Selected SiteID from SiteList     
                var sListEventSite = string.Empty;
                var sEventSite = string.Empty;
                sSchedulerValues[29] = string.Empty;
                // Selected sites are joined the same way, so sites 4, 7 and 9 give "4,7,9," and
                // then "4,7,9" after the trim.
                foreach (SchedulerDetailsModel site in SiteDataCollection)
                {
                    if (site.IsSiteSelected)
                    {
                        sEventSite = sListEventSite + site.EventSiteID + ",";
                        sListEventSite = sEventSite;
                    }
                }
                if (sEventSite != string.Empty)
                    sEventSite = sEventSite.Substring(0, sEventSite.Length - 1);
                // The reversed list goes to slot 19, so "4,7,9" is saved as "9,7,4".
                sSchedulerValues[19] = ReverseSiteId(sEventSite);
                sSchedulerValues[12] = bool.FalseString;
            }
            // Slots 26 and 27 were already copied from these flags above, so setting them true
            // here changes the model but not the values being saved.
            if (SelectedEventType.EventTypes == "Poll Site")
            {
                SchedulerDetailsModel.UpdatecrdAftrPoll = true;
                SchedulerDetailsModel.GaugePollAftrFSC = true;
            }

            // With no export parameters, no save happens. The event type selection is changed to
            // EventType[6] and the after-poll flags are cleared in both the model and the array
            // before returning.
            if (SelectedEventType.EventTypes == "Export Data" && sScheduledExpDatas == string.Empty)
            {
                SelectedEventType = EventType[6];
                SchedulerDetailsModel.UpdatecrdAftrPoll = false;
                SchedulerDetailsModel.GaugePollAftrFSC = false;
                sSchedulerValues[26] = false.ToString();
                sSchedulerValues[27] = false.ToString();
                return;
            }
            sSchedulerValues[31] = Convert.ToString(false);

            #region For UNICODE conversion
            sSchedulerValues[32] = Convert.ToString(true);
            #endregion

            int ipollid;
            // The returned code is stored in TimeStamp and the output id is stored in
            // ListEventPollID before the switch runs. This happens even for the error codes,
            // except that "-1" clears the id again.
            string sAlreadyExists = objClsAdmin.SaveScheduledEvents(sSchedulerValues, out ipollid).ToString();
            SchedulerDetailsModel.TimeStamp = sAlreadyExists;
            SchedulerDetailsModel.ListEventPollID = ipollid.ToString();
            // "-1" means the event already exists and "-1000" asks the user to review the data;
            // both mark the save as failed. "-777" only shows the deleted-record message and
            // leaves both flags unchanged.
            switch (sAlreadyExists)
            {
                case "-1":
                    isSchedulerDetailsSaved = false;
                    isSchedulerValidationsFailed = true;
                    SchedulerDetailsModel.ListEventPollID = null;
                    System.Windows.MessageBox.Show(Resources.ShdlrEventAlreadyExist, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    break;
                case "-1000":
                    isSchedulerDetailsSaved = false;
                    isSchedulerValidationsFailed = true;
                    System.Windows.MessageBox.Show(Resources.ReviewSaveData, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    break;
                case "-777":
                    System.Windows.MessageBox.Show(Resources.DeletedRecord, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    break;
                // Any other value is treated as a successful save. When sOPMode is neither
                // "Update" nor "Insert", nothing beyond the two model assignments above happens.
                default:
                    {
                        if (sOPMode == "Update")
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            System.Windows.MessageBox.Show(Resources.UpdatedRecord, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                            GetSchedulerInfo();
                            // After reloading, the row with the same poll id is found in
                            // tempschedulerdatacollection and reselected. If it is not found, the
                            // previous selection stays.
                            int indx = tempschedulerdatacollection.FindIndex(r => r.ListEventPollID.Equals(SelectedSchedulerDataCollection.ListEventPollID));
                            if (indx >= 0)
                                SelectedSchedulerDataCollection = tempschedulerdatacollection[indx];
                            // The current search filter is reapplied so the refreshed grid keeps
                            // the user's filtering.
                            filterSchedulerdetails(SearchFilter);
                            InvokePropertyChanged("SchedulerDataCollection");
                            isSchedulerDetailsSaved = true;
                            isSchedulerValidationsFailed = false;
                        }
                        else if (sOPMode == "Insert")
                        {
                            // An insert resets the form with fillschedulerData("0") and reloads
                            // the site list, so the next entry starts from a clean form.
                            GetSchedulerInfo();
                            fillschedulerData("0");
                            InvokePropertyChanged("SchedulerDataCollection");
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            System.Windows.MessageBox.Show(Resources.SavedRecord, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            loadSites();
                            InvokePropertyChanged("SiteDataCollection");
                            isSchedulerDetailsSaved = true;
                            isSchedulerValidationsFailed = false;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the value saved in slot 7. For the Months unit with IsDay set, it returns the
        /// day of the month; for other units it returns the interval text.
        /// </summary>
        private string GetExecute()
        {
            string sSchedle = SelectedEventSchedules.EventTimeSchedle;
            var sValue = string.Empty;
            if (sSchedle.Equals("Months"))
            {
                // Without IsDay, the value is the 1-based position of the chosen weekday in
                // EventDayWeek. For example, the third entry gives "3", and a weekday not in the
                // list gives "0".
                sValue = IsDay ? SchedulerDetailsModel.EventDay : (EventDayWeek.FindIndex(r => r.EventDayWeekList.Equals(SelectedEventDayWeek.EventDayWeekList)) + 1).ToString();
            }
            else
            {
                sValue = SchedulerDetailsModel.EventExecRegIntervel;
            }
            return sValue;
        }

        /// <summary>
        /// Builds the day or month list for slot 13. Units other than Weeks and Months get an empty
        /// string.
        /// </summary>
        private string GetParameter()
        {
            string sParams = string.Empty;
            string sSchedle = SelectedEventSchedules.EventTimeSchedle;
            // Weekdays are numbered 1 for Sunday through 7 for Saturday, so Monday and Friday give
            // "2,6".
            if (sSchedle.Equals("Weeks"))
            {
                if (SchedulerDetailsModel.IsEventSunday)
                {
                    sParams = sParams + 1 + ",";
                }
                if (SchedulerDetailsModel.IsEventMonday)
                {
                    sParams = sParams + 2 + ",";
                }
                if (SchedulerDetailsModel.IsEventTuesday)
                {
                    sParams = sParams + 3 + ",";
                }
                if (SchedulerDetailsModel.IsEventWednesday)
                {
                    sParams = sParams + 4 + ",";
                }
                if (SchedulerDetailsModel.IsEventThursday)
                {
                    sParams = sParams + 5 + ",";
                }
                if (SchedulerDetailsModel.IsEventFriday)
                {
                    sParams = sParams + 6 + ",";
                }
                if (SchedulerDetailsModel.IsEventSaturday)
                {
                    sParams = sParams + 7 + ",";
                }
                if (sParams != string.Empty)
                    sParams = sParams.Substring(0, sParams.Length - 1);
            }
            // Months are numbered 1 to 12 in calendar order. For example, January and July give
            // "1,7".
            if (sSchedle.Equals("Months"))
            {
                if (SchedulerDetailsModel.IsEventJanuary)
                {
                    sParams = sParams + 1 + ",";
                }
                if (SchedulerDetailsModel.IsEventFebruary)
                {
                    sParams = sParams + 2 + ",";
                }
                if (SchedulerDetailsModel.IsEventMarch)
                {
                    sParams = sParams + 3 + ",";
                }
                if (SchedulerDetailsModel.IsEventApril)
                {
                    sParams = sParams + 4 + ",";
                }
                if (SchedulerDetailsModel.IsEventMay)
                {
                    sParams = sParams + 5 + ",";
                }
                if (SchedulerDetailsModel.IsEventJune)
                {
                    sParams = sParams + 6 + ",";
                }
                if (SchedulerDetailsModel.IsEventJuly)
                {
                    sParams = sParams + 7 + ",";
                }
                if (SchedulerDetailsModel.IsEventAugust)
                {
                    sParams = sParams + 8 + ",";
                }
                if (SchedulerDetailsModel.IsEventSeptember)
                {
                    sParams = sParams + 9 + ",";
                }
                if (SchedulerDetailsModel.IsEventOctober)
                {
                    sParams = sParams + 10 + ",";
                }
                if (SchedulerDetailsModel.IsEventNovember)
                {
                    sParams = sParams + 11 + ",";
                }
                if (SchedulerDetailsModel.IsEventDecember)
                {
                    sParams = sParams + 12 + ",";
                }
                if (sParams != string.Empty)
                    sParams = sParams.Substring(0, sParams.Length - 1);
                // When a weekday pattern is used instead of a fixed day, the first three letters
                // of the chosen week entry are appended in upper case. For example, "1,7" and
                // "First" give "1,7,FIR". With no month selected, the result starts with a comma.
                if (!IsDay)
                    sParams = sParams + "," + SelectedEventWeek.EventWeekList.Substring(0, 3).ToUpper();
            }
            return sParams;
        }

        /// <summary>
        /// Removes the spaces from the event type name and ends it with a semicolon. For example,
        /// "Print Report" becomes "PrintReport;".
        /// </summary>
        private string GetOption()
        {
            StringBuilder sOtherOptions = new StringBuilder(string.Empty);
            sOtherOptions.Append(string.Concat(string.Concat(SelectedEventType.EventTypes.Split(' ')), ";"));
            return sOtherOptions.ToString();
        }

        /// <summary>
        /// Runs the export query once to check the row count, then returns the semicolon-separated
        /// parameters that the scheduler stores for the export. It returns an empty string when
        /// there are no rows, more than 15000 rows, or no matching export type or format. The
        /// query's DataSet is always cleared and disposed.
        /// </summary>
        private string ScheduledRptData()
        {
            DataSet ds = new DataSet();
            string sOptions = string.Empty;
            try
            {
                // Takes the export type id from the selection. The two Castle types later force
                // this to 1, but the original id is still read to choose between CSV and XLS.
                int iExportType = Convert.ToInt32(SelectedDataExportType.EventExportTypesID);

                    Site site = new Site();
                    {
                        string strColumnName;
                        string strExportNWTrans;
                        string strExportManualTrans;
                        string strExportOption;
                        // Each checkbox becomes "1" or "0" both for the query and for the option
                        // string.
                        if (SchedulerDetailsModel.IsEventNWTrans)
                        {
                            strExportNWTrans = "1";
                        }
                        else
                        {
                            strExportNWTrans = "0";
                        }
                        if (SchedulerDetailsModel.IsEventManulTrans)
                        {
                            strExportManualTrans = "1";
                        }
                        else
                        {
                            strExportManualTrans = "0";
                        }
                        if (SchedulerDetailsModel.IsEventExportAll)
                        {
                            strExportOption = "1";
                        }
                        else
                        {
                            strExportOption = "0";
                        }
                        bool isCastle = false;
                        if (SelectedDataExportType.EventExportTypes == "Castle CSV" || SelectedDataExportType.EventExportTypes == "Castle XLS")
                        {
                            isCastle = true;
                            iExportType = 1;
                        }

                        #region Fleet Support

                        bool isFleet = SchedulerDetailsModel.IsEventFleet;
                        strColumnName = string.Empty;
                        // With strExportType "D", the default column set is used and no column
                        // names are passed; any other value sends the names from ColumnNameBind.
                        if (strExportType == "D")
                        {
                            strColumnName = string.Empty;
                        }
                        else
                        {
                            strColumnName = ColumnNameBind();
                        }
                        bool oldInclNonEADValue = false;
                        // For export status "3", fleet is turned off for the query only. It is
                        // restored afterwards, so the option string still records True.
                        if (SelectedExportStatus.EventExportStatusID == "3")
                        {
                            if (isFleet)
                            {
                                oldInclNonEADValue = isFleet;
                                isFleet = false;
                            }
                        }
                        ds = site.GetExportData(SelectedExportSites.EventSite, SelectedExportAccounts.EventAccount, SelectedExportStatus.EventExportStatusID,
                                          strExportNWTrans, strExportManualTrans, SchedulerDetailsModel.EventExportStartDate,
                                          SchedulerDetailsModel.EventExportEndDate, strExportOption, "1", isFleet, "sysadmin", SelectedDataExportType.EventExportTypes, isCastle, strColumnName);

                        if (SelectedExportStatus.EventExportStatusID == "3")
                        {
                            if (oldInclNonEADValue)
                            {
                                isFleet = true;
                            }
                        }

                        #endregion

                        // Rows are only counted here, to decide whether to store the export and
                        // which message to show.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Exports over 15000 rows are refused. IsEventExportAll is cleared and
                            // the method returns an empty string.
                            if (ds.Tables[0].Rows.Count <= 15000)
                            {
                                #region Default Export

                                if (strExportType == "D")
                                {
                                    // Each supported type id maps to a format prefix. Ids not
                                    // listed, such as 4 or 5, leave sOptions empty, and the caller
                                    // then skips the save.
                                    switch (iExportType)
                                    {
                                        case 3:
                                            sOptions = "Xml;";
                                            break;

                                        case 2:
                                            sOptions = "Excel;";
                                            break;

                                        case 6:
                                            sOptions = "txt;";
                                            break;

                                        case 7:
                                            sOptions = "txt;";
                                            break;

                                        case 8:
                                            sOptions = "txt;";
                                            break;

                                        case 9:
                                            sOptions = "txt;";
                                            break;

                                        case 10:
                                            sOptions = "csv;";
                                            break;

                                        case 11:
                                            sOptions = "txt;";
                                            break;

                                        case 12:
                                            sOptions = "csv;";
                                            break;

                                        case 13:
                                            sOptions = "txt;";
                                            break;

                                        // Castle types reach this case because iExportType was set
                                        // to 1. Their original id 4 selects the CSV form and any
                                        // other id selects XLS.
                                        case 1:
                                            if (isCastle)
                                            {
                                                if (Convert.ToInt32(SelectedDataExportType.EventExportTypesID) == 4)
                                                {
                                                    //CSV
                                                    sOptions = "CSVFileForCastle;";
                                                }
                                                else
                                                {
                                                    //XLS
                                                    sOptions = "XLSFileForCastle;";
                                                }
                                            }
                                            else
                                                sOptions = "CSVFile;";
                                            break;
                                    }

                                    // The parameters are appended in a fixed order: site, account,
                                    // status, network flag, manual flag, export-all flag, start
                                    // date, end date, "1", fleet, "sysadmin", type name and Castle
                                    // flag.
                                    if (sOptions != string.Empty)
                                        sOptions = sOptions + SelectedExportSites.EventSite + ";" + SelectedExportAccounts.EventAccount + ";" + SelectedExportStatus.EventExportStatusID +
                                          ";" + strExportNWTrans.ToString() + ";" + strExportManualTrans.ToString() + ";" + strExportOption +
                                          ";" + SchedulerDetailsModel.EventExportStartDate + ";" + SchedulerDetailsModel.EventExportEndDate + ";1;" +
                                          isFleet.ToString() + ";" + "sysadmin" + ";" + SelectedDataExportType.EventExportTypes + ";" + isCastle.ToString();

                                }

                                #endregion

                                #region Custom Export

                                else
                                {
                                    // Every recognised custom format uses the same "Custom-"
                                    // prefix with the type name. Any other Format value leaves the
                                    // result empty.
                                    switch (Format)
                                    {
                                        case "XML":
                                            sOptions = "Custom-" + SelectedDataExportType.EventExportTypes + ";";
                                            break;

                                        case "EXCEL":
                                            sOptions = "Custom-" + SelectedDataExportType.EventExportTypes + ";";
                                            break;

                                        case "TEXT":
                                            sOptions = "Custom-" + SelectedDataExportType.EventExportTypes + ";";
                                            break;

                                        case "CSV":
                                            sOptions = "Custom-" + SelectedDataExportType.EventExportTypes + ";";
                                            break;
                                    }
                                    // The custom string uses the same order as the default one,
                                    // but puts Format in place of the type name and adds the
                                    // column names at the end.
                                    if (sOptions != string.Empty)
                                        sOptions = sOptions + SelectedExportSites.EventSite + ";" + SelectedExportAccounts.EventAccount + ";" + SelectedExportStatus.EventExportStatusID +
                                            ";" + strExportNWTrans.ToString() + ";" + strExportManualTrans.ToString() + ";" + strExportOption + ";" + SchedulerDetailsModel.EventExportStartDate + ";" +
                                            SchedulerDetailsModel.EventExportEndDate + ";1;" + isFleet.ToString() + ";" + "sysadmin" + ";" + Format + ";" + isCastle.ToString() + ";" + ColumnNameBind();
                                }

                                #endregion
                            }
                            else
                            {
                                string msg = Resources.Shdlr15000;
                                SchedulerDetailsModel.IsEventExportAll = false;
                                System.Windows.MessageBox.Show(msg, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                            }
                        }
                        else
                        {
                            // When no rows are found, an empty string is returned and the
                            // no-records message is shown.
                            sOptions = string.Empty;
                            string msg = Resources.ShdlrSorryNorecords;
                            System.Windows.MessageBox.Show(msg, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        }
                        return sOptions;
                    }
            }
            finally
            {
                // The finally block runs on every return path and on exceptions, so the DataSet is
                // always cleared and disposed.
                ds.Clear();
                ds.Dispose();
            }
        }

        /// <summary>
        /// Reverses the order of a comma-separated list. For example, "3,5,9" becomes "9,5,3" and a
        /// single id is returned unchanged.
        /// </summary>
        private string ReverseSiteId(string sSiteId)
        {
            // An empty input splits into one empty entry. The loop then builds ",", which the trim
            // below turns back into an empty string.
            string[] arrReverse = sSiteId.Split(',');
            Array.Reverse(arrReverse);
            sSiteId = string.Empty;
            foreach (var sSite in arrReverse)
            {
                sSiteId = sSiteId + sSite + ",";
            }
            // Removes the comma added after the last entry. The input must not be null, because
            // Split is called on it.
            sSiteId = sSiteId.Substring(0, sSiteId.Length - 1);
            return sSiteId;
        }

        #endregion 'Methods..'
    }
}
