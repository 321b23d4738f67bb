/*
 * Fills the lists behind the scheduler detail form's combo boxes and picks a default entry for
 * each one, usually the first. Data comes from the report, import/export and transaction data
 * classes, and from fixed lists. Event types depend on Publicvalues.SchedulerType.
 * loadEventExportTypes must run in its set order: it caches dtExportType before ExportFileNameBind
 * filters it, and it ends by loading sites and accounts. ColumnNameBind later reads the export
 * type picked there. The three command handlers switch which of the three grids is visible through
 * flags on SchedulerDetailsModel.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace PhoenixSQL.ViewModel
{
    partial class schedulerDetailsViewModelcs : INotifyPropertyChanged
    {
        #region DeclaratioN

        #region Load-Report-details
        /// <summary>
        /// Builds reportdatacollection from the first table returned by GetReports, sorted by
        /// ReportName ascending. It first drops every Administrator-module row and five named
        /// reports, then maps each remaining row to a ReportDetailsModel with IsSiteSelected
        /// cleared.
        /// </summary>
        private void LoadAllData()
        {
            int i = 0;
            reportdatacollection = new List<ReportDetailsModel>();
            List<DataRow> allRow = new List<DataRow>();
            PhoenixNextGen.PhoenixCore.Reports reportdata = new PhoenixNextGen.PhoenixCore.Reports();
            ds = reportdata.GetReports("ReportName", "Asc");
            // Walks from the last row to the first so that removing a row does not shift the rows
            // still to be visited. For example, if rows 2 and 3 are both excluded, removing 3
            // first leaves row 2 at the same index.
            for (int i1 = ds.Tables[0].Rows.Count - 1; i1 >= 0; i1--)
            {
                DataRow dr = ds.Tables[0].Rows[i1];
                if (dr["ModuleName"].ToString() == "Administrator" || dr["ReportName"].ToString() == "Fuel Provider Listing" 
                    || dr["ReportName"].ToString() == "Incomplete Transactions" || dr["ReportName"].ToString() == "Incomplete Transactions Detailed" 
                    || dr["ReportName"].ToString() == "Odometer Exceptions" || dr["ReportName"].ToString() == "Odometer Exceptions By Account")
                    ds.Tables[0].Rows.Remove(dr);
            }
            // Marks every remaining row Unchanged so the table holds no pending edits after the
            // removals.
            ds.Tables[0].AcceptChanges();

            // Only the table at index 0 is copied into allRow, and any further tables are skipped.
            // With no tables, allRow stays empty.
            foreach (DataTable tReport in ds.Tables)
            {
                if (i == 0)
                    allRow = tReport.AsEnumerable().ToList();
                i++;
            }

            // An empty report table leaves reportdatacollection as an empty list rather than null.
            if (allRow.Count > 0)
            {
                foreach (DataRow row in allRow)
                {
                    reportdatacollection.Add(new ReportDetailsModel()
                    {
                        EventReportName = row["ReportName"].ToString(),
                        EventReportFile = row["ReportFile"].ToString(),
                        EventReportModuleName = row["ModuleName"].ToString(),
                        EventReportType = row["Type"].ToString(),
                        EventSerialNumber = row["sno"].ToString(),
                        EventCardFilter = row["CardFilter"].ToString(),
                        IsSiteSelected = false
                    });
                }
            }
            // Both fields now point to the same list object, so a change made through one shows in
            // the other until either field is reassigned.
            tempreportdatacollection = reportdatacollection;
        }
        #endregion

        #endregion
        #region Load-Event-Schedule-Events 
        /// <summary>
        /// Rebuilds event_Type for the FSC or ATG scheduler. For any other SchedulerType the list
        /// stays empty, and SelectedEventType and IsPollBtnVisible keep their earlier values.
        /// </summary>
        public void loadEventType()
        {
            event_Type = new List<SchedulerDetailsModel>(); //EventTypes
            if (Publicvalues.SchedulerType == "FSC")
            {
                // The placeholder is added first so that FirstOrDefault below selects it and no
                // real event is chosen by default.
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "<--Select-->", EventTypesID = "<--Select-->" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Backup System", EventTypesID = "BackupSystem" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Backup Card", EventTypesID = "BackupCard" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Poll Site", EventTypesID = "PollSite" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Update Card", EventTypesID = "UpdateCard" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Print Report", EventTypesID = "PrintReport" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Export Data", EventTypesID = "ExportData" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Send Prices", EventTypesID = "SendPrices" });
                SelectedEventType = event_Type.FirstOrDefault();
                SchedulerDetailsModel.IsPollBtnVisible = true;

                #region-----------Variance Type Combo Bind----------------
                // The variance sign list is only built for FSC. Under ATG, rptVarianceType and
                // SelectedVarianceType are not touched.
                rptVarianceType = new List<SchedulerDetailsModel>();
                rptVarianceType.Add(new SchedulerDetailsModel() { VarianceTypeName = "+", VarianceTypeID = "1" });
                rptVarianceType.Add(new SchedulerDetailsModel() { VarianceTypeName = "-", VarianceTypeID = "2" });
                SelectedVarianceType = rptVarianceType.FirstOrDefault();
                #endregion

            }
            else if (Publicvalues.SchedulerType == "ATG")
            {
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "<--Select-->", EventTypesID = "<--Select-->" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Inventory", EventTypesID = "Inventory" });
                event_Type.Add(new SchedulerDetailsModel() { EventTypes = "Delivery", EventTypesID = "Delivery" });
                SelectedEventType = event_Type.FirstOrDefault();
                SchedulerDetailsModel.IsPollBtnVisible = false;
            }
        }
        #endregion

        #region Export Type
        /// <summary>
        /// The status IDs run in reverse of display order: "Never Exported" is 3 and "Both/All" is
        /// 1, with the placeholder as 0.
        /// </summary>
        private void loadEventExportTypes()
        {
            event_ExportStatus = new List<SchedulerDetailsModel>();
            event_ExportStatus.Add(new SchedulerDetailsModel() { EventExportStatus = "<--Select-->", EventExportStatusID = "0" });
            event_ExportStatus.Add(new SchedulerDetailsModel() { EventExportStatus = "Never Exported", EventExportStatusID = "3" });
            event_ExportStatus.Add(new SchedulerDetailsModel() { EventExportStatus = "Previously Exported", EventExportStatusID = "2" });
            event_ExportStatus.Add(new SchedulerDetailsModel() { EventExportStatus = "Both/All", EventExportStatusID = "1" });
            SelectedExportStatus = event_ExportStatus.FirstOrDefault();
            data_ExportTypes = new List<SchedulerDetailsModel>();
            // dtExportType must be assigned before ExportFileNameBind, because that method filters
            // this cached table instead of querying again.
            dtExportType = objImportExport.getCustomExportInfo();
            ExportFileNameBind("Default");
            // The code "D" is set alongside the "Default" file type bound just above.
            strExportType = "D";
            // ExportFileNameBind already selected the first entry, the placeholder. This line
            // selects it again from the same list.
            SelectedDataExportType = data_ExportTypes.FirstOrDefault();
            LoadSitesAndAccounts();
        }
        /// <summary>
        /// Returns the export's column names joined by commas; rows "A", "B" and "C" give "A,B,C".
        /// It also stores Format from the first row. The selected export type must be non-null, and
        /// the table needs at least one row, since both Rows[0] and the unseeded Aggregate throw on
        /// an empty table.
        /// </summary>
        private string ColumnNameBind()
        {
            DataTable dt = new DataTable();
            dt = objImportExport.getColumnNameBind(SelectedDataExportType.EventExportTypesID);
            Format = dt.Rows[0]["Format"].ToString();
            string ColumnNames = dt.AsEnumerable().Select(row => row["Name"].ToString()).Aggregate((s1, s2) => s1 + "," + s2);

            return ColumnNames;

        }
        /// <summary>
        /// Rebuilds data_ExportTypes from the cached dtExportType rows whose FileType equals
        /// ExportType. A null FileType reads as null and never matches. The list always starts with
        /// a "0" placeholder, which becomes the selection.
        /// </summary>
        private void ExportFileNameBind(string ExportType)
        {
            data_ExportTypes = new List<SchedulerDetailsModel>();
            DataTable dt = new DataTable();
            dt = dtExportType;
            EnumerableRowCollection<DataRow> query = from x in dt.AsEnumerable()
                                                     where x.Field<string>("FileType") == ExportType
                                                     select x;
            // CopyToDataTable throws on an empty sequence, so the rows are counted first. The else
            // branch then offers only the placeholder.
            if (query.Count() > 0)
            {
                dt = query.CopyToDataTable();
                // existingtempColumn holds the matched rows from the copied table for use beyond
                // this method.
                existingtempColumn = dt.AsEnumerable().ToList();
                data_ExportTypes.Add(new SchedulerDetailsModel() { EventExportTypes = "<--Select-->", EventExportTypesID = "0" });
                foreach (DataRow x in existingtempColumn)
                {
                    data_ExportTypes.Add(new SchedulerDetailsModel() { EventExportTypes = x["FileName"].ToString(), EventExportTypesID = x["ID"].ToString() });
                }

                SelectedDataExportType = data_ExportTypes.FirstOrDefault();
            }
            else
            {
                data_ExportTypes.Add(new SchedulerDetailsModel() { EventExportTypes = "<--Select-->", EventExportTypesID = "0" });
                SelectedDataExportType = data_ExportTypes.FirstOrDefault();
            }


        }

        /// <summary>
        /// Expects GetSitesAccount("1") to return sites in table 0 and accounts in table 1. Each
        /// non-empty table yields a placeholder "0", an "All" entry "1", then one entry per row.
        /// </summary>
        private void LoadSitesAndAccounts()
        {
            event_ExportSites = new List<SchedulerDetailsModel>();
            event_ExportAccounts = new List<SchedulerDetailsModel>();
            List<DataRow> allSite, allAcc;
            PhoenixNextGen.PhoenixCore.Transactions transactiondata = new PhoenixNextGen.PhoenixCore.Transactions();
            DataSet dsACC_SIT = transactiondata.GetSitesAccount("1");
            allSite = dsACC_SIT.Tables[0].AsEnumerable().ToList();
            allAcc = dsACC_SIT.Tables[1].AsEnumerable().ToList();
            // With no site rows, event_ExportSites stays empty and SelectedExportSites keeps its
            // previous value. The account block below behaves the same way.
            if (allSite.Count > 0)
            {
                event_ExportSites.Add(new SchedulerDetailsModel() { EventSite = "<--Select-->", EventSiteID = "0" });
                event_ExportSites.Add(new SchedulerDetailsModel() { EventSite = "All", EventSiteID = "1" });
                foreach (DataRow row in allSite)
                {
                    // The display text joins ID and name with a space while the ID alone is kept,
                    // so site 12 named "Main" shows "12 Main" with ID "12".
                    event_ExportSites.Add(new SchedulerDetailsModel() { EventSite = row["SiteId"].ToString() + " " + row["SiteName"].ToString(), EventSiteID = row["SiteId"].ToString() });
                }

                SelectedExportSites = event_ExportSites.FirstOrDefault();
            }
            if (allAcc.Count > 0)
            {
                event_ExportAccounts.Add(new SchedulerDetailsModel() { EventAccount = "<--Select-->", EventAccountID = "0" });
                event_ExportAccounts.Add(new SchedulerDetailsModel() { EventAccount = "All", EventAccountID = "1" });
                foreach (DataRow row in allAcc)
                {
                    // Accounts use the account number as both display text and ID.
                    event_ExportAccounts.Add(new SchedulerDetailsModel() { EventAccount = row["AcctNum"].ToString(), EventAccountID = row["AcctNum"].ToString() });
                }

                SelectedExportAccounts = event_ExportAccounts.FirstOrDefault();
            }


        }

        #endregion


        #region Load Eventretrie Bind

        /// <summary>
        /// Offers retry counts "0" through "9" as strings and selects index 3, which is "3".
        /// </summary>
        public void LoadEventRetries()//To bind Eventretrie
        {
            event_Retrie = new List<SchedulerDetailsModel>(); //EventRetries
            for (int i = 0; i < 10; i++)
            {
                event_Retrie.Add(new SchedulerDetailsModel() { EventRetries = i.ToString() });
            }
            // The index has to stay below 10, the number of entries added by the loop.
            SelectedEventRetrie = event_Retrie[3];
        }
        #endregion

        #region Frequency Tab
        /// <summary>
        /// Builds the frequency unit, week ordinal and weekday lists, and selects the first entry
        /// of each: the placeholder, "First" and "Monday".
        /// </summary>
        private void loadSchedules()
        {
            event_Schedules = new List<SchedulerDetailsModel>(); //Load TimeSchedules from Combo
            event_Schedules.Add(new SchedulerDetailsModel() { EventTimeSchedle = "<--Select-->" });
            event_Schedules.Add(new SchedulerDetailsModel() { EventTimeSchedle = "Hours" });
            event_Schedules.Add(new SchedulerDetailsModel() { EventTimeSchedle = "Days" });
            event_Schedules.Add(new SchedulerDetailsModel() { EventTimeSchedle = "Weeks" });
            event_Schedules.Add(new SchedulerDetailsModel() { EventTimeSchedle = "Months" });
            SelectedEventSchedules = event_Schedules.FirstOrDefault();

            event_DayWeek = new List<SchedulerDetailsModel>();
            event_DayWeek.Add(new SchedulerDetailsModel() { EventDayWeekList = "First" });
            event_DayWeek.Add(new SchedulerDetailsModel() { EventDayWeekList = "Second" });
            event_DayWeek.Add(new SchedulerDetailsModel() { EventDayWeekList = "Thrid" });
            event_DayWeek.Add(new SchedulerDetailsModel() { EventDayWeekList = "Fourth" });
            event_DayWeek.Add(new SchedulerDetailsModel() { EventDayWeekList = "Last" });
            SelectedEventDayWeek = event_DayWeek.FirstOrDefault();

            event_Weeks = new List<SchedulerDetailsModel>();//To bind Week List
            event_Weeks.Add(new SchedulerDetailsModel() { EventWeekList = "Monday" });
            event_Weeks.Add(new SchedulerDetailsModel() { EventWeekList = "Tuesday" });
            event_Weeks.Add(new SchedulerDetailsModel() { EventWeekList = "Wednesday" });
            event_Weeks.Add(new SchedulerDetailsModel() { EventWeekList = "Thursday" });
            event_Weeks.Add(new SchedulerDetailsModel() { EventWeekList = "Friday" });
            event_Weeks.Add(new SchedulerDetailsModel() { EventWeekList = "Saturday" });
            event_Weeks.Add(new SchedulerDetailsModel() { EventWeekList = "Sunday" });
            SelectedEventWeek = event_Weeks.FirstOrDefault();
        }
        #endregion

        #region All-Button-Clicks

        //Parameter--button
        private void ParameterComamndExecuted()
        {
            // Shows the parameter grid and hides the frequency and poll grids, so exactly one of
            // the three panels is visible.
            try
            {
                SchedulerDetailsModel.IsGridParamInfoVisible = true;
                SchedulerDetailsModel.IsGridFreqVisible = false;
                SchedulerDetailsModel.IsGridPollOtionsVisible = false;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the class and method names rather than rethrown, so
                // the command fails silently on screen.
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "ParameterComamndExecuted()", 8);
            }
        }
        //Frequency--button
        private void FrequencyCommandExecuted()
        {
            try
            {
                // Shows the frequency grid and hides the other two.
                SchedulerDetailsModel.IsGridFreqVisible = true;
                SchedulerDetailsModel.IsGridParamInfoVisible = false;
                SchedulerDetailsModel.IsGridPollOtionsVisible = false;

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "FrequencyCommandExecuted()", 8);
            }
        }

        //Poll--buttton
        private void PollCommandExecuted()
        {
            try
            {
                // Shows the poll options grid and hides the other two.
                SchedulerDetailsModel.IsGridPollOtionsVisible = true;
                SchedulerDetailsModel.IsGridFreqVisible = false;
                SchedulerDetailsModel.IsGridParamInfoVisible = false;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "PollCommandExecuted()", 8);
            }
        }
        #endregion
    }
}
