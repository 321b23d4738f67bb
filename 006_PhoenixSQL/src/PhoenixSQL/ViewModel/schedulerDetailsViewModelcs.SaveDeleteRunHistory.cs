/*
 * Handles the scheduler screen's save, delete, run and history actions, plus loading and clearing
 * the per-site event history. SaveEventExecuted either resets the screen for a new entry or runs a
 * long chain of checks on the shared SchedulerDetailsModel and the selected items before calling
 * InsertSchedulerInfo. HistoryEventExecuted fills the history site list, and BindEventHistoryData
 * reloads the history grid for the selected site. ClearEvents calls it again after a successful
 * clear. Most paths end by setting isSchedulerDetailsSaved and raising property-change
 * notifications so the bound view picks up the new collections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using PhoenixNextGen.PhoenixCore;
using System.ComponentModel;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;

namespace PhoenixSQL.ViewModel
{
    internal partial class schedulerDetailsViewModelcs : INotifyPropertyChanged
    {
        #region Basic Functionalities

        #region Save,Delete,Run,History
        /// <summary>
        ///  Save Event Execution Functionality
        /// </summary>
        public void SaveEventExecuted()
        {
            // Validates and saves the event shown on the screen. Checks run in a fixed order:
            // first the event-type parameters, then the schedule. The first failure switches the
            // visible panel to the tab that holds the bad field, sets
            // isSchedulerValidationsFailed, shows one warning and returns, so the user sees at
            // most one message per click. InsertSchedulerInfo runs only when every check passes.
            try
            {
                // When NewContent equals the New resource text, this action starts a new entry
                // rather than saving. It sets Insert mode, loads blank data for id "0", drops the
                // grid selection and reloads the site list. No validation runs on this path, and
                // it still reaches the saved flag and the focus call at the end.
                if (SchedulerDetailsModel.NewContent == Resources.New)
                {
                    sOPMode = "Insert";
                    fillschedulerData("0");
                    // The selection is cleared so the blank form is not tied to the event that was
                    // selected before.
                    SelectedSchedulerDataCollection = null;
                    loadSites();
                    // loadSites rebuilds the site list, so the view is told to rebind
                    // SiteDataCollection.
                    InvokePropertyChanged("SiteDataCollection");
                }
                else if (ValidateView.Invoke())
                {
                    // Every event type except the three named here must have at least one site
                    // ticked. Those three types have their own parameter checks in the branches
                    // below.
                    if (SelectedEventType.EventTypes != "Print Report" && SelectedEventType.EventTypes != "Export Data" && SelectedEventType.EventTypes != "Send Prices")
                    {
                        // The loop stops at the first ticked site, so _sitecount only ever ends as
                        // 0 or 1. It is used as a yes/no flag, not as a count.
                        int _sitecount = 0;
                        foreach (SchedulerDetailsModel _site in SiteDataCollection)
                        {
                            if (_site.IsSiteSelected)
                                _sitecount++;
                            if (_sitecount > 0)
                                break;
                        }
                        if (_sitecount == 0)
                        {

                            // Each failure below follows the same pattern. It shows the parameter
                            // panel, hides the frequency and polling panels and raises
                            // isSchedulerValidationsFailed, so the warning appears next to the
                            // field at fault.
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Properties.Resources.ShdlrOneSite, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                    else if (SelectedEventType.EventTypes == "Print Report")
                    {
                        // This null test uses the SelectedReportDataCollection property. The
                        // report type checks below read the selectedReportDataCollection field.
                        if (SelectedReportDataCollection == null)
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Properties.Resources.ShdlrOneReport, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        // Start and end product ids are needed for every report type code except
                        // the five listed. Even then, each one is checked only while its picker is
                        // enabled.
                        if (selectedReportDataCollection.EventReportType != "0" && selectedReportDataCollection.EventReportType != "6" && selectedReportDataCollection.EventReportType != "10" && selectedReportDataCollection.EventReportType != "9" && selectedReportDataCollection.EventReportType != "7")
                        {
                            if (IsStartProdEnable)
                            {
                                // A null selection and the "<--Select-->" placeholder row both
                                // count as no choice.
                                if (SelectedStartProdId == null || SelectedStartProdId.StartProdId == "<--Select-->")
                                {
                                    SchedulerDetailsModel.IsGridParamInfoVisible = true;
                                    SchedulerDetailsModel.IsGridFreqVisible = false;
                                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                    isSchedulerValidationsFailed = true;
                                    MessageBox.Show(Properties.Resources.ShdlrSelectStartId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                            }
                            if (IsEndProdEnable)
                            {
                                if (SelectedEndProdId == null || SelectedEndProdId.EndProdId == "<--Select-->")
                                {
                                    SchedulerDetailsModel.IsGridParamInfoVisible = true;
                                    SchedulerDetailsModel.IsGridFreqVisible = false;
                                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                    isSchedulerValidationsFailed = true;
                                    MessageBox.Show(Properties.Resources.ShdlrSelectEndId, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                            }

                        }
                        // The start and release dates are checked for report type codes outside
                        // this second list. For example, a report of type "6" skips the product
                        // ids above but is still checked here.
                        if (selectedReportDataCollection.EventReportType != "0" && selectedReportDataCollection.EventReportType != "1" && selectedReportDataCollection.EventReportType != "10" && selectedReportDataCollection.EventReportType != "9" && selectedReportDataCollection.EventReportType != "4" && selectedReportDataCollection.EventReportType != "2")
                        {
                            // Because && binds tighter than ||, an empty StartingDate fails even
                            // when Isstand is false. A null StartingDate fails only when Isstand
                            // is true. The same grouping applies to EndingDate below.
                            if (Isstand && SchedulerDetailsModel.StartingDate == null || SchedulerDetailsModel.StartingDate == "")
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = true;
                                SchedulerDetailsModel.IsGridFreqVisible = false;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Properties.Resources.ShdlrSelectStartDate, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;

                            }
                            if (Isstand && SchedulerDetailsModel.EndingDate == null || SchedulerDetailsModel.EndingDate == "")
                            {
                                // Here the warning is shown before the panels are switched, so the
                                // view changes only after the user closes the message.
                                MessageBox.Show(Properties.Resources.ShdlrSelectRelDate, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                SchedulerDetailsModel.IsGridParamInfoVisible = true;
                                SchedulerDetailsModel.IsGridFreqVisible = false;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                return;
                            }
                        }
                    }
                    else if (SelectedEventType.EventTypes == "Export Data")
                    {
                        // Export Data checks also pick a sub-panel inside the parameter tab. Site,
                        // account and status errors show the filter criteria part. Date range and
                        // file type errors show the range options part.
                        if (SelectedExportSites == null || SelectedExportSites.EventSite == "<--Select-->")
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            SchedulerDetailsModel.IsExportFilterCriteria = true;
                            SchedulerDetailsModel.IsRangeOptions = false;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Resources.ShdlrSelectSite, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        if (SelectedExportAccounts == null || SelectedExportAccounts.EventAccount == "<--Select-->")
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            SchedulerDetailsModel.IsExportFilterCriteria = true;
                            SchedulerDetailsModel.IsRangeOptions = false;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Resources.ShdlrSelectAcct, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        if (SelectedExportStatus == null || SelectedExportStatus.EventExportStatus == "<--Select-->")
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            SchedulerDetailsModel.IsExportFilterCriteria = true;
                            SchedulerDetailsModel.IsRangeOptions = false;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Resources.ShdlrSelectExpStatus, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        // A date range is only needed when "export all" is off. In that case both
                        // ends must be filled in.
                        if (!SchedulerDetailsModel.IsEventExportAll)
                        {
                            if ((SchedulerDetailsModel.EventExportStartDate == null || SchedulerDetailsModel.EventExportStartDate == "") || (SchedulerDetailsModel.EventExportEndDate == null || SchedulerDetailsModel.EventExportEndDate == ""))
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = true;
                                SchedulerDetailsModel.IsGridFreqVisible = false;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                SchedulerDetailsModel.IsExportFilterCriteria = false;
                                SchedulerDetailsModel.IsRangeOptions = true;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Resources.ShdlrSelectDateRange, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                        }
                        // Both strings are parsed with Convert.ToDateTime using the current
                        // culture. A start after the end is rejected, so a range that starts and
                        // ends on the same day passes. Text that cannot be parsed throws and goes
                        // to the catch block, which logs the error without showing a warning.
                        if (!SchedulerDetailsModel.IsEventExportAll && Convert.ToDateTime(SchedulerDetailsModel.EventExportStartDate) > Convert.ToDateTime(SchedulerDetailsModel.EventExportEndDate))
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            SchedulerDetailsModel.IsExportFilterCriteria = false;
                            SchedulerDetailsModel.IsRangeOptions = true;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Resources.ShdlrSelectLessdate, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                        if (SelectedDataExportType == null || SelectedDataExportType.EventExportTypes == "<--Select-->")
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            SchedulerDetailsModel.IsExportFilterCriteria = false;
                            SchedulerDetailsModel.IsRangeOptions = true;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Resources.ShdlrSelectFileType, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                    else if (SelectedEventType.EventTypes == "Send Prices")
                    {
                        // Send Prices needs at least one ticked price zone. As with sites, the
                        // loop stops at the first hit, so count is only ever 0 or 1.
                        int count = 0;
                        foreach (SchedulerDetailsModel _site in PriceDataCollection)
                        {
                            if (_site.IsPriceSelected)
                                count++;
                            if (count > 0)
                                break;
                        }
                        if (count == 0)
                        {
                            SchedulerDetailsModel.IsGridParamInfoVisible = true;
                            SchedulerDetailsModel.IsGridFreqVisible = false;
                            SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                            isSchedulerValidationsFailed = true;
                            MessageBox.Show(Resources.ShdlrSelectPriceZone, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                    {
                        // The braces around this code form a plain block, not an else branch. So
                        // the schedule checks run for every event type once its parameter checks
                        // have passed. If none of the once, regular or link options is set, the
                        // code goes straight to the insert.
                        if (IsExecuteOnce)
                        {
                            if (SchedulerDetailsModel.EventExecOnceDate == null || SchedulerDetailsModel.EventExecOnceDate == "")
                            {

                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Resources.ShdlrSelectDate, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;

                            }
                            // A run-once date in the past is not a hard error. The user is asked
                            // whether to continue, and No stops the save. Yes falls through to the
                            // insert, with the frequency panel shown and
                            // isSchedulerValidationsFailed left set to true.
                            if (Convert.ToDateTime(SchedulerDetailsModel.EventExecOnceDate) < DateTime.Now)
                            {

                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBoxResult _Result = MessageBox.Show(Resources.ShdlrSelectEventNverExe, Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question);
                                if (_Result == MessageBoxResult.No)
                                {
                                    return;
                                }
                            }
                            
                        }
                        else if (IsExecuteRegular)
                        {
                            // A regular schedule must have an interval unit picked. A null
                            // selection and the placeholder row both fail.
                            if (SelectedEventSchedules == null || SelectedEventSchedules.EventTimeSchedle == "<--Select-->")
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Resources.ShdlrSelectExeInterval, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }

                            // Only the Hours, Days and Weeks units use the "every" value. Months
                            // uses its own day and month fields below.
                            if (SelectedEventSchedules.EventTimeSchedle == "Hours" || SelectedEventSchedules.EventTimeSchedle == "Days" ||
                                SelectedEventSchedules.EventTimeSchedle == "Weeks")
                            {
                                if (SchedulerDetailsModel.EventExecRegIntervel == null || SchedulerDetailsModel.EventExecRegIntervel == "")
                                {
                                    SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                    SchedulerDetailsModel.IsGridFreqVisible = true;
                                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                    isSchedulerValidationsFailed = true;
                                    MessageBox.Show(Resources.ShdlrSelectValueEvery, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                            }

                            // Only the upper bound is tested here, so 23 passes and 24 fails. Text
                            // that is not a number makes Convert.ToInt32 throw, which goes to the
                            // catch block instead of showing a warning.
                            if (SelectedEventSchedules.EventTimeSchedle == "Hours" && Convert.ToInt32(SchedulerDetailsModel.EventExecRegIntervel) > 23)
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show("Every value should be greater than zero and less than 24.", Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                            if (SelectedEventSchedules.EventTimeSchedle == "Weeks")
                            {
                                // A weekly schedule needs at least one weekday ticked. The check
                                // fails only when all seven flags are false.
                                if (!SchedulerDetailsModel.IsEventSunday && !SchedulerDetailsModel.IsEventMonday && !SchedulerDetailsModel.IsEventTuesday && !SchedulerDetailsModel.IsEventWednesday && !SchedulerDetailsModel.IsEventThursday && !SchedulerDetailsModel.IsEventFriday && !SchedulerDetailsModel.IsEventSaturday)
                                {
                                    SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                    SchedulerDetailsModel.IsGridFreqVisible = true;
                                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                    isSchedulerValidationsFailed = true;
                                    MessageBox.Show(Resources.ShdlrSelectoneDayweek, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                            }
                            if (SelectedEventSchedules.EventTimeSchedle == "Months")
                            {
                                // A monthly schedule must use either the day option (IsDay) or the
                                // "the" option (IsThe).
                                if (!IsDay && !IsThe)
                                {
                                    SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                    SchedulerDetailsModel.IsGridFreqVisible = true;
                                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                    isSchedulerValidationsFailed = true;
                                    MessageBox.Show(Resources.ShdlrSelectDay, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                                // With the day option, the day field must be filled in. The IsThe
                                // option has no further field checks here.
                                if (IsDay)
                                {
                                    if (SchedulerDetailsModel.EventDay == null || SchedulerDetailsModel.EventDay == "")
                                    {
                                        SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                        SchedulerDetailsModel.IsGridFreqVisible = true;
                                        SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                        isSchedulerValidationsFailed = true;
                                        MessageBox.Show(Resources.ShdlrSelectValueDay, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                        return;
                                    }
                                }
                                // A monthly schedule also needs at least one month ticked out of
                                // the twelve.
                                if (!SchedulerDetailsModel.IsEventJanuary && !SchedulerDetailsModel.IsEventFebruary && !SchedulerDetailsModel.IsEventMarch && !SchedulerDetailsModel.IsEventApril && !SchedulerDetailsModel.IsEventMay &&
                                    !SchedulerDetailsModel.IsEventJune && !SchedulerDetailsModel.IsEventJuly && !SchedulerDetailsModel.IsEventAugust && !SchedulerDetailsModel.IsEventSeptember && !SchedulerDetailsModel.IsEventOctober &&
                                    !SchedulerDetailsModel.IsEventNovember && !SchedulerDetailsModel.IsEventDecember)
                                {
                                    SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                    SchedulerDetailsModel.IsGridFreqVisible = true;
                                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                    isSchedulerValidationsFailed = true;
                                    MessageBox.Show(Resources.ShdlrSelectLeastMonth, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                            }
                            // Every regular schedule needs a starting date, whatever the unit.
                            if (SchedulerDetailsModel.EventExecRegStartDate == null || SchedulerDetailsModel.EventExecRegStartDate == "")
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Resources.ShdlrSelectStartingDate, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                            // The until date is only needed when IsUntill is on. Otherwise the
                            // schedule has no end date and the checks below skip it.
                            if (IsUntill)
                            {
                                if (SchedulerDetailsModel.EventExecRegUntillDate == null || SchedulerDetailsModel.EventExecRegUntillDate == "")
                                {
                                    SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                    SchedulerDetailsModel.IsGridFreqVisible = true;
                                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                    isSchedulerValidationsFailed = true;
                                    MessageBox.Show(Resources.ShdlrSelectUntildate, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                            }
                            // The start is compared with DateTime.Now on this machine, so even a
                            // start one minute earlier than the current time is rejected.
                            if (Convert.ToDateTime(SchedulerDetailsModel.EventExecRegStartDate) < DateTime.Now)
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Resources.ShdlrServerTime, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                                
                            }

                            // An until date earlier than the start fails, while an equal one
                            // passes. Because the IsUntill test comes first, the until date is not
                            // parsed when that option is off.
                            if (IsUntill && Convert.ToDateTime(SchedulerDetailsModel.EventExecRegUntillDate) < Convert.ToDateTime(SchedulerDetailsModel.EventExecRegStartDate))
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Resources.ShdlrSelectLessUntilTime, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                        }
                        else if (IsLinkEvent)
                        {
                            // A linked event must point at another event. A LinkDataID of "0" is
                            // treated the same as no selection.
                            if (SelectedLinkEventDetails == null || SelectedLinkEventDetails.LinkDataID == "0")
                            {
                                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                                SchedulerDetailsModel.IsGridFreqVisible = true;
                                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                                isSchedulerValidationsFailed = true;
                                MessageBox.Show(Resources.ShdlrSelectLinktoEvent, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                        }

                        // This is reached only after every check above has passed, or after the
                        // user answers Yes to the past-date question. IsCustomExport is reset only
                        // after the insert returns.
                        InsertSchedulerInfo();
                        IsCustomExport = false;
                    }
                }
                else
                {
                    // When ValidateView reports a failure, this method shows no message of its
                    // own. It just returns the view to the parameter panel and raises the failure
                    // flag.
                    SchedulerDetailsModel.IsGridParamInfoVisible = true;
                    SchedulerDetailsModel.IsGridFreqVisible = false;
                    SchedulerDetailsModel.IsGridPollOtionsVisible = false;
                    isSchedulerValidationsFailed = true;
                }
                // This is reached on the new-entry path, after a successful insert and when
                // ValidateView fails. The early returns above skip both this flag and the focus
                // call.
                isSchedulerDetailsSaved = true;
                Focus.Invoke();
            }
            catch (Exception ex)
            {
                // Any exception in the chain, including a date or number parse failure, is logged
                // here under this class and method name. The user sees no message and nothing is
                // inserted.
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "SaveEventExecuted()", 8);
            }
        }

        /// <summary>
        ///  Delete Event Execution Functionality
        /// </summary>
        private void DeleteEventExecuted()
        {
            try
            {
                // IsCustomExport is reset before the button text is checked, so it is cleared even
                // when no delete takes place.
                IsCustomExport = false;
                // This action only deletes when the button's text equals the Delete resource. With
                // any other text, it only sets the saved flag and restores focus.
                if (DeleteBtnContent == Resources.Delete)
                {
                    // A row must be selected and must have a non-empty ListEventPollID. Without an
                    // id there is nothing to delete, so a warning is shown instead.
                    if (SelectedSchedulerDataCollection != null && SelectedSchedulerDataCollection.ListEventPollID != null && SelectedSchedulerDataCollection.ListEventPollID != string.Empty)
                    {
                        MessageBoxResult _Result = MessageBox.Show(Resources.DeleteRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (_Result == MessageBoxResult.Yes)
                        {
                            // DeleteSchduledEvent runs only on an explicit Yes. No, or closing the
                            // box, leaves the event in place.
                            DeleteSchduledEvent();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.ShdlrSelectOneEvent, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                isSchedulerDetailsSaved = true;
                Focus.Invoke();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "DeleteEventExecuted()", 8);
            }
        }

        /// <summary>
        ///  Event Execution Functionality
        /// </summary>
        private void RunEventExecuted()
        {
            try
            {
                // Queues a manual poll through SaveManaualPollRequest. Unlike save and delete,
                // this action does not call Focus afterwards.
                SaveManaualPollRequest();
                isSchedulerDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "RunEventExecuted()", 8);
            }
        }
        /// <summary>
        ///  Event History Functionality
        /// </summary>
        private void HistoryEventExecuted()
        {
            try
            {
                // Switches the screen from the event data view to the history view before the site
                // list is loaded.
                SchedulerDetailsModel.IsHistoryVisible = true;
                SchedulerDetailsModel.IsEventDataVisible = false;
                Pumps objPump = new Pumps();
                // A new list is built on each call, so sites from an earlier visit are not carried
                // over.
                history_sitesCollection = new List<SchedulerDetailsModel>();

                // Only the first table of the returned DataSet is read. Its rows must have
                // ShortName and SiteId columns.
                DataSet dsSitesData = objPump.GetSiteIdForPumps1("1", Publicvalues.SchedulerType);
                List<DataRow> dtSitesData = dsSitesData.Tables[0].AsEnumerable().ToList();

                if (dtSitesData.Count > 0)
                {
                    // The "<--Select-->" placeholder is added first, and only when at least one
                    // site row came back. If no sites are returned, the list stays empty and
                    // SelectedHistorySites keeps its old value.
                    history_sitesCollection.Add(new SchedulerDetailsModel()
                    {
                        HistorySite = "<--Select-->",
                        HistorySiteID = "<--Select-->"
                    });

                    foreach (DataRow dr in dtSitesData)
                    {
                        history_sitesCollection.Add(new SchedulerDetailsModel()
                        {
                            HistorySite = dr["ShortName"].ToString(),
                            HistorySiteID = dr["SiteId"].ToString()
                        });
                    }

                    // The placeholder is selected first, so BindEventHistoryData treats the
                    // starting state as no site chosen.
                    SelectedHistorySites = history_sitesCollection.FirstOrDefault();
                }

                // The list was replaced rather than changed in place, so the view must be told to
                // rebind the property that exposes it.
                InvokePropertyChanged("HistorySitesCollection");
                isSchedulerDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "HistoryEventExecuted()", 8);
            }
        }
        #endregion

        #region Event Execcution Logic

        /// <summary>
        /// Bind the event history data to grid
        /// </summary>
        private void BindEventHistoryData()
        {
            int total = 0;
            // History is read as a single page of up to 50 records, starting at 0. The total count
            // returned through the out argument is not used after the call.
            int iTotalNoOfRecord = 50;
            // Each call builds a fresh list, so rows from the previously chosen site never mix
            // with the new ones.
            eventHistorydatacollection = new List<SchedulerDetailsModel>();
            // An empty id and the "<--Select-->" placeholder both count as no site chosen. The
            // grid is then emptied and the record count is set to 0.
            if (SelectedHistorySites != null && SelectedHistorySites.HistorySiteID != "" && SelectedHistorySites.HistorySiteID != "<--Select-->")
            {
                // Every row from the first table is mapped column by column. The table must have
                // all twelve named columns, or the indexer throws.
                DataSet _historydata = objClsAdmin.GetSchedulerStatus(0, iTotalNoOfRecord, out total, SelectedHistorySites.HistorySiteID, Publicvalues.SchedulerType);
                List<DataRow> _dtHisttaData = _historydata.Tables[0].AsEnumerable().ToList();

                if (_dtHisttaData.Count > 0)
                {
                    foreach (DataRow dr in _dtHisttaData)
                    {
                        eventHistorydatacollection.Add(new SchedulerDetailsModel()
                        {
                            HistorySiteID = dr["SiteID"].ToString(),
                            HistoryDate = dr["Date"].ToString(),
                            HistoryTime = dr["Time"].ToString(),
                            HistoryTransPoll = dr["TransPoll"].ToString(),
                            HistoryGaugePoll = dr["GaugePoll"].ToString(),
                            HistoryUpdate = dr["Update"].ToString(),
                            HistoryBackup = dr["Backup"].ToString(),
                            HistoryRestore = dr["Restore"].ToString(),
                            HistorySysBackup = dr["SysBackup"].ToString(),
                            HistorySysResotre = dr["SysRestore"].ToString(),
                            HistoryReprice = dr["Reprice"].ToString(),
                            HistoryDate1 = dr["Date1"].ToString()
                        });
                    }
                    // The status text shows how many rows were loaded, not the server total. For
                    // example, 12 returned rows give the NoofRecords text followed by "12". A full
                    // page always shows 50. The same text is copied to Publicvalues so other code
                    // can read it.
                    objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + eventHistorydatacollection.Count.ToString();
                    Publicvalues.ATGSchedulerHistoryRecordCount = objTotalNoOfRecordCount.statusMsg;
                }
                else
                {
                    objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
                    Publicvalues.ATGSchedulerHistoryRecordCount = objTotalNoOfRecordCount.statusMsg;
                }
            }
            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
                Publicvalues.ATGSchedulerHistoryRecordCount = objTotalNoOfRecordCount.statusMsg;
                eventHistorydatacollection.Clear();
            }
            // Raised on every path, including when no site is chosen, so the grid always shows the
            // list built by this call.
            InvokePropertyChanged("EventHistoryDataCollection");
        }

        /// <summary>
        /// Function for clear the event status
        /// </summary>
        /// <param name="siteID"></param>
        private void ClearEvents(string siteID)
        {
            string returnMessage = string.Empty;
            Admin adminServices = new Admin();
            // Clears the scheduler status records for the given site, passing fixed "Scheduler"
            // and "sysadmin" arguments to the admin service. The result comes back as a string
            // code.
            string result = adminServices.ClearSchedulerStatus(siteID, "Scheduler", "sysadmin");
            // A result of "-755" is treated as nothing to clear. The history grid is then left as
            // it is.
            if (result == "-755")
            {
                returnMessage = Resources.SiteNoRecordstoclear;
                MessageBox.Show(returnMessage, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                returnMessage = Resources.SiteClearedRecord;
                MessageBox.Show(returnMessage, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                // Any other result is treated as a successful clear, so the history is loaded
                // again to show what remains for the selected site.
                BindEventHistoryData();
            }
            // Set on both the success and the nothing-to-clear path, as the other actions in this
            // class do.
            isSchedulerDetailsSaved = true;
        }
        #endregion

        #endregion
    }
}
