/*
 * Converts a scheduled report's settings between the view model's selections and a
 * semicolon-delimited parameter string, and also handles manual poll requests, text filtering of
 * the scheduler grid and loading of account ranges. ReportParametres writes the current selections
 * into fixed positions of that string. SetReportParameters reads an already split array back by
 * the same positions, so the two methods must change together. SetReportParameters can only
 * restore the start and end ids from rpt_startprodid and rpt_endprodid, which
 * FillAccountWithoutGlobalCard rebuilds. filterSchedulerdetails narrows
 * tempschedulerdatacollection into SchedulerDataCollection, and SaveManaualPollRequest queues a
 * poll for the selected scheduler row after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PhoenixSQL.Model;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using Xceed.Wpf.Toolkit;
using CrystalDecisions.Shared;


namespace PhoenixSQL.ViewModel
{
    partial class schedulerDetailsViewModelcs : System.ComponentModel.INotifyPropertyChanged
    {
        #region "Scheduler - Report - Method"

        /// <summary>
        /// This Method is used to Set or Build the Scheduler Report Parameters
        /// </summary>
        /// <param name="sReportOptions"></param>
        private void SetReportParameters(string[] sReportOptions)
        {
            // Holds the FindIndex result for each lookup below. FindIndex returns -1 when nothing
            // matches, and the current selection is then left unchanged.
            int id = 0;
            // Without a selected report there is no module name to choose lookups by, so no
            // selection is restored.
            if (SelectedReportDataCollection == null)
                return;

            //To fill start product  id
            if (SelectedReportDataCollection.EventReportModuleName == "Cards")
            {
                // Every branch in this Cards block performs the same start id lookup. Because the
                // module name here is "Cards", the "== \"\"" test is false and the last test is
                // true, so the start id is looked up whatever RptCardFilter holds.
                if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "D")
                {
                    // Position 1 holds the start id. It is matched with exact, case-sensitive
                    // Equals against StartProdId, so a saved "All" selects the All entry and an id
                    // no longer in the list keeps the previous selection.
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "A")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "B")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "G")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "S")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "Z")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
                else if (SelectedReportDataCollection.EventReportModuleName == "")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
                else if (SelectedReportDataCollection.EventReportModuleName != "Support Tables" && SelectedReportDataCollection.EventReportModuleName != "")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
            }
            else
            {
                // For any module other than Cards, the shared static RptCardFilter is cleared, so
                // other code reading Publicvalues sees no card filter. Support Tables,
                // Administrator and Transactions then keep their current start selection. An empty
                // module name and every other module look the id up.
                PhoenixSQL.Data.Publicvalues.RptCardFilter = "";
                if (SelectedReportDataCollection.EventReportModuleName == "")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];

                }
                else if (SelectedReportDataCollection.EventReportModuleName != "Support Tables" && SelectedReportDataCollection.EventReportModuleName != "Administrator" && SelectedReportDataCollection.EventReportModuleName != "Transactions")
                {
                    id = rpt_startprodid.FindIndex(r => r.StartProdId.Equals(sReportOptions[1].ToString()));
                    if (id >= 0)
                        SelectedStartProdId = rpt_startprodid[id];
                }
            }

            //To fill end product id
            id = 0;
            // The end id from position 2 follows the same pattern against rpt_endprodid. For Cards
            // the last test excludes only Support Tables and Administrator, and it is still true
            // for "Cards", so the lookup runs for every filter value.
            if (SelectedReportDataCollection.EventReportModuleName == "Cards")
            {
                if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "D")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "A")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "B")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "G")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "S")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (PhoenixSQL.Data.Publicvalues.RptCardFilter == "Z")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (SelectedReportDataCollection.EventReportModuleName == "")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (SelectedReportDataCollection.EventReportModuleName != "Support Tables" && SelectedReportDataCollection.EventReportModuleName != "Administrator")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }

            }
            else
            {
                // This repeats the clearing of the card filter and uses the same three excluded
                // modules as the start id, so both ends of a range are restored or skipped
                // together.
                PhoenixSQL.Data.Publicvalues.RptCardFilter = "";
                if (SelectedReportDataCollection.EventReportModuleName == "")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
                else if (SelectedReportDataCollection.EventReportModuleName != "Support Tables" && SelectedReportDataCollection.EventReportModuleName != "Administrator" && SelectedReportDataCollection.EventReportModuleName != "Transactions")
                {
                    id = rpt_endprodid.FindIndex(r => r.EndProdId.Equals(sReportOptions[2].ToString()));
                    if (id >= 0)
                        SelectedEndProdId = rpt_endprodid[id];
                }
            }

            //To fill start date

            if (sReportOptions[8] != null && sReportOptions[8] != string.Empty)
            {
                // Position 8 is parsed with Convert.ToDateTime under the current culture and is
                // stored again as short date, a space and short time. Text that does not parse
                // throws a FormatException here.
                DateTime startdate = Convert.ToDateTime(sReportOptions[8]);
                SchedulerDetailsModel.StartingDate = startdate.ToShortDateString() + " " + startdate.ToShortTimeString();
            }
            else
            {
                // A missing or empty start date is shown as blank rather than left at an earlier
                // value.
                SchedulerDetailsModel.StartingDate = string.Empty;
            }

            //To fill end date
            if (sReportOptions[9] != null && sReportOptions[9] != string.Empty)
            {
                // Position 9 is the end date and is parsed and formatted the same way as the start
                // date.
                DateTime enddate = Convert.ToDateTime(sReportOptions[9]);
                SchedulerDetailsModel.EndingDate = enddate.ToShortDateString() + " " + enddate.ToShortTimeString();
            }
            else
            {
                SchedulerDetailsModel.EndingDate = string.Empty;
            }

            //To fill relative date

            if (sReportOptions[10].Contains("R") == true)
            {
                // Position 10 marks a relative date range with an R. ReportParametres writes "R"
                // followed by the relative date type's ID.
                IsRltv = true;
                // The number after R is used as a position in rptrelativedate, not searched as an
                // ID. For example, "R3" splits into "" and "3", which selects rptrelativedate[3],
                // the fourth entry. A number past the end of the list throws
                // ArgumentOutOfRangeException.
                SelectedRealtiveDate = rptrelativedate[Convert.ToInt32(sReportOptions[10].Split('R')[1])];
            }
            else
            {
                // Any value without an R, such as the "S" that ReportParametres writes, selects
                // standard start and end dates.
                Isstand = true;
            }

            //To fill year

            if (sReportOptions[4] != null && sReportOptions[4] != string.Empty)
            {
                // Position 4 is matched against YearType. It is only looked up when present, so an
                // empty value keeps the current year selection.
                id = rptyear.FindIndex(r => r.YearType.Equals(sReportOptions[4].ToString()));
                if (id >= 0)
                    SelectedYearType = rptyear[id];
            }

            //To fill month
            if (sReportOptions[3] != null && sReportOptions[3] != string.Empty)
            {
                // Position 3 is matched against MonthTypeID. For ReportType "8", ReportParametres
                // writes IsGross at this position instead, so unless that text equals a
                // MonthTypeID the month selection stays as it was.
                id = rptmonth.FindIndex(r => r.MonthTypeID.Equals(sReportOptions[3].ToString()));
                if (id >= 0)
                    SelectedMonthType = rptmonth[id];
            }
        }



        /// <summary>
        /// This method will return the scheduler reports to be scheduled as string
        /// </summary>
        /// <returns>string</returns>
        private string ReportParametres()
        {
            #region "Variable Declarations"
            // Every part starts as an empty string, so a part that no branch sets is still written
            // as an empty segment and later positions do not shift.
            string Prodstartid = string.Empty;
            string Prodendid = string.Empty;
            string Yeartype = string.Empty;
            string Yeartype1 = string.Empty;
            string Startingdate = string.Empty;
            string Endingdate = string.Empty;
            string Relativedatetype = string.Empty;
            #endregion


            //Prodstartid

            switch (SelectedReportDataCollection.EventReportModuleName)
            {
                // Account, Sites, Products and the default case use a null check. A range with no
                // selection is written as empty ids instead of failing.
                case "Account"://Account
                    if (SelectedStartProdId != null)
                        Prodstartid = SelectedStartProdId.StartProdId;
                    if (SelectedEndProdId != null)
                        Prodendid = SelectedEndProdId.EndProdId;
                    break;
                case "Sites":
                    if (SelectedStartProdId != null)
                        Prodstartid = SelectedStartProdId.StartProdId;
                    if (SelectedEndProdId != null)
                        Prodendid = SelectedEndProdId.EndProdId;
                    break;
                case "Cards":
                    // For Cards, the filters B, A, Z, D, V, S and G read both selections directly,
                    // so both must be set. Any other card filter leaves both ids empty.
                    if (SelectedReportDataCollection.EventCardFilter == "B" || SelectedReportDataCollection.EventCardFilter == "A" || SelectedReportDataCollection.EventCardFilter == "Z")
                    {
                        Prodstartid = (SelectedStartProdId.StartProdId);
                        Prodendid = (SelectedEndProdId.EndProdId);
                    }
                    else if (SelectedReportDataCollection.EventCardFilter == "D")
                    {
                        Prodstartid = (SelectedStartProdId.StartProdId);
                        Prodendid = (SelectedEndProdId.EndProdId);
                    }
                    else if (SelectedReportDataCollection.EventCardFilter == "V")
                    {
                        Prodstartid = (SelectedStartProdId.StartProdId);
                        Prodendid = (SelectedEndProdId.EndProdId);
                    }
                    else if (SelectedReportDataCollection.EventCardFilter == "S")
                    {
                        Prodstartid = (SelectedStartProdId.StartProdId);
                        Prodendid = (SelectedEndProdId.EndProdId);
                    }
                    else if (SelectedReportDataCollection.EventCardFilter == "G")
                    {
                        Prodstartid = (SelectedStartProdId.StartProdId);
                        Prodendid = (SelectedEndProdId.EndProdId);
                    }
                    break;
                case "Products":
                    if (SelectedStartProdId != null)
                        Prodstartid = SelectedStartProdId.StartProdId;
                    if (SelectedEndProdId != null)
                        Prodendid = SelectedEndProdId.EndProdId;
                    break;
                // Transactions always writes empty ids, which matches SetReportParameters skipping
                // the id lookups for this module.
                case "Transactions":
                    Prodstartid = "";
                    Prodendid = "";
                    break;
                default:
                    if (SelectedStartProdId != null)
                        Prodstartid = SelectedStartProdId.StartProdId;
                    if (SelectedEndProdId != null)
                        Prodendid = SelectedEndProdId.EndProdId;
                    break;
            }

            Yeartype = string.Empty;
            Yeartype1 = string.Empty;
            Startingdate = string.Empty;
            Endingdate = string.Empty;
            Relativedatetype = string.Empty;

            //Yeartype
            if (SelectedYearType.YearType != "0")
                Yeartype = SelectedYearType.YearType;

            // Standard mode copies the date text shown in the form and marks the range type as
            // "S", which SetReportParameters reads back as standard. If neither Isstand nor IsRltv
            // is true, the dates and range type all stay empty.
            if (Isstand == true)
            {
                if (SchedulerDetailsModel.StartingDate != "")
                    Startingdate = SchedulerDetailsModel.StartingDate;
                if (SchedulerDetailsModel.EndingDate != "")
                    Endingdate = SchedulerDetailsModel.EndingDate;
                Relativedatetype = "S";
            }
            else if (IsRltv == true)
            {
                // CalCulateRelativeDate returns the range as "start;end". Only the first two
                // segments are read, and a result without a ';' throws IndexOutOfRangeException on
                // datecollection[1].
                string[] datecollection = CalCulateRelativeDate().Split(';');
                Startingdate = datecollection[0].ToString();
                Endingdate = datecollection[1].ToString();
                // The relative type is stored as "R" followed by RelativeDateTypeID.
                // SetReportParameters reads that number back as a position in rptrelativedate.
                Relativedatetype = "R" + SelectedRealtiveDate.RelativeDateTypeID;
            }

            // Position 3 has two uses. ReportType "8" stores IsGross there, and every other report
            // stores the selected month type ID.
            if (ReportType.Equals("8"))
            {
                Yeartype1 = IsGross.ToString();
            }
            else
            {
                Yeartype1 = SelectedMonthType.MonthTypeID;
            }

            string strgReportParameter = string.Empty;
            //To pass dailyinventory report paramters
            if (SelectedReportDataCollection.EventReportFile == "TankReconciliationReport.rpt")
            {
                // Segment order is file, start id, end id, month or gross, year, report type,
                // serial number, module, start date, end date, range type, card filter, report
                // name and the constant "1". This report also appends variance, gallons and
                // variance type ID, which gives 17 segments. Positions 1 to 4 and 8 to 10 are the
                // indices SetReportParameters reads.
                strgReportParameter = SelectedReportDataCollection.EventReportFile + ";" + Prodstartid + ";" + Prodendid + ";"
                                      + Yeartype1 + ";" + Yeartype + ";" + SelectedReportDataCollection.EventReportType + ";"
                                      + SelectedReportDataCollection.EventSerialNumber + ";" + SelectedReportDataCollection.EventReportModuleName + ";"
                                      + Startingdate + ";" + Endingdate + ";" + Relativedatetype + ";" +
                                      SelectedReportDataCollection.EventCardFilter + ";" + SelectedReportDataCollection.EventReportName + ";" + "1" + ";"
                                      + SchedulerDetailsModel.Variance + ";" + SchedulerDetailsModel.Gallons + ";" + SelectedVarianceType.VarianceTypeID;
            }
            else
            {
                // Every other report uses only the first 14 segments, so an empty value, for
                // example "File.rpt;;;M;;T;N;Transactions;;;S;;Name;1", still keeps each field in
                // its position.
                strgReportParameter = SelectedReportDataCollection.EventReportFile + ";" + Prodstartid + ";" + Prodendid + ";"
                                      + Yeartype1 + ";" + Yeartype + ";" + SelectedReportDataCollection.EventReportType + ";"
                                      + SelectedReportDataCollection.EventSerialNumber + ";" + SelectedReportDataCollection.EventReportModuleName + ";"
                                      + Startingdate + ";" + Endingdate + ";" + Relativedatetype + ";" +
                                      SelectedReportDataCollection.EventCardFilter + ";" + SelectedReportDataCollection.EventReportName + ";" + "1";
            }
            return strgReportParameter;
        }
        #endregion

        #region "Scheduler - Save Manual Poll - Method"

        /// <summary>
        /// This method is used to Save Manual Poll Request for the Scheduled event to be run
        /// </summary>
        private void SaveManaualPollRequest()
        {
            // The poll request is only sent when a scheduler row is selected and it has a
            // non-empty poll ID. Otherwise the user is warned to select an event.
            PollTrans objpollTrans = new PollTrans();
            string strResult = string.Empty;
            if ((SelectedSchedulerDataCollection != null) && (SelectedSchedulerDataCollection.ListEventPollID != null && SelectedSchedulerDataCollection.ListEventPollID != string.Empty))
            {
                // The confirmation text places the event's name between two resource strings. Any
                // answer other than Yes does nothing.
                MessageBoxResult result = System.Windows.MessageBox.Show(PhoenixSQL.Properties.Resources.ShdlrRequest1 + SelectedSchedulerDataCollection.ListEventName + PhoenixSQL.Properties.Resources.ShdlrRequest2, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // The request is saved under the selected poll ID, the shared SchedulerType
                    // and the fixed user "sysadmin". The integer result is a status code.
                    int iResult = objpollTrans.SaveManualPollRequest(SelectedSchedulerDataCollection.ListEventPollID, Publicvalues.SchedulerType, "sysadmin");
                    // Codes 444, 751 and 752 each map to their own resource message. Any other
                    // code leaves strResult empty, so the box below then shows no text.
                    if (iResult == 444)
                    {
                        strResult = PhoenixSQL.Properties.Resources.ShdlrConnection;
                    }
                    else if (iResult == 751)
                    {
                        strResult = PhoenixSQL.Properties.Resources.ShdlrEventHistory;
                    }
                    else if (iResult == 752)
                    {
                        strResult = PhoenixSQL.Properties.Resources.ShdlrRequestHistory;
                    }

                    System.Windows.MessageBox.Show(strResult, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                }
            }
            else
            {
                // This warning is shown when there is no selected row or its poll ID is empty.
                System.Windows.MessageBox.Show(PhoenixSQL.Properties.Resources.ShdlrSelectOneEvent, PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }
        }

        #endregion


        #region "Scheduler - Filter - Method"

        /// <summary>
        /// This method is uses to provide filter in scheduler window details
        /// </summary>
        /// <param name="fstring"></param>
        private void filterSchedulerdetails(string fstring)
        {
            string searchType = string.Empty;
            List<SchedulerDetailsModel> lstSearch;
            searchType = string.Empty;
            lstSearch = new List<SchedulerDetailsModel>();
            // The chosen search column is compared with resource strings, so the displayed search
            // type names must match those resources exactly.
            searchType = SelectedSearchType.SearchType;

            // Each search type keeps rows whose column starts with fstring. Poll ID matching is
            // case-sensitive, while the other columns compare upper-cased text. An empty fstring
            // matches every row. A search type that matches none of these leaves lstSearch empty,
            // and the grid then shows zero records.
            if (searchType == PhoenixSQL.Properties.Resources.ShdlrPollId)
                lstSearch = tempschedulerdatacollection.Where(f => f.ListEventPollID.StartsWith(fstring)).ToList();
            else if (searchType == PhoenixSQL.Properties.Resources.ShdlrEventName)
                lstSearch = tempschedulerdatacollection.Where(f => f.ListEventName.ToUpper().StartsWith(fstring.ToUpper())).ToList();
            else if (searchType == PhoenixSQL.Properties.Resources.ShdlrEnabled)
                lstSearch = tempschedulerdatacollection.Where(f => f.ListEventEnabled.ToUpper().StartsWith(fstring.ToUpper())).ToList();
            else if (searchType == PhoenixSQL.Properties.Resources.ShdlrLastResult)
                lstSearch = tempschedulerdatacollection.Where(f => f.ListEventLastResult.ToUpper().StartsWith(fstring.ToUpper())).ToList();
            else if (searchType == PhoenixSQL.Properties.Resources.ShdlrExecute)
                lstSearch = tempschedulerdatacollection.Where(f => f.ListExecuteEvent.ToUpper().StartsWith(fstring.ToUpper())).ToList();
            // The grid gets a new list built from the matches, while tempschedulerdatacollection
            // stays the full, unfiltered source for the next search.
            SchedulerDataCollection = new List<SchedulerDetailsModel>(lstSearch);
            // The status text is the resource prefix followed by the match count, for example
            // NoofRecords followed by 5 for five rows. It is copied to the shared record count
            // value.
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + lstSearch.Count;
            PhoenixSQL.Data.Publicvalues.FscSchedulerRecordCount = objTotalNoOfRecordCount.statusMsg;
        }
        #endregion

        #region "Scheduler - Account - Method"

        /// <summary>
        /// This method is used to fill account in scheduler report detail window
        /// </summary>
        private void FillAccountWithoutGlobalCard()
        {
            // Both lists are replaced, not cleared, so entries loaded for a previously selected
            // module do not remain.
            rpt_startprodid = null;
            rpt_startprodid = new List<ReportDetailsModel>();
            rpt_endprodid = null;
            rpt_endprodid = new List<ReportDetailsModel>();
            DataSet dsrptModulesData = new DataSet();
            PhoenixNextGen.PhoenixCore.Reports objReports = new PhoenixNextGen.PhoenixCore.Reports();

            // RptModule is asked for the selected module's data sorted ascending by ReportName.
            // The account rows are read from the eighth table, Tables[7], using its AcctNum and
            // AcctName columns, so the returned DataSet must contain at least eight tables.
            dsrptModulesData = objReports.RptModule(SelectedReportDataCollection.EventReportModuleName, "ReportName", "Asc", "1");

            //Select option is always added to the list
            rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "<--Select-->", StartProdIdNum = "<--Select-->" });
            rpt_endprodid.Add(new ReportDetailsModel { EndProdId = "<--Select-->", EndProdIdNum = "<--Select-->" });

            // When the account table has no rows, both lists hold only the placeholder and the
            // current selections are not reassigned.
            if (dsrptModulesData.Tables[7].Rows.Count > 0)
            {
                // Only the start list gets an "All" entry, so a range can start at All but cannot
                // end at it.
                rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                foreach (DataRow dr in dsrptModulesData.Tables[7].AsEnumerable().ToList())
                {
                    // Rows whose AcctNum is "Global Card" are skipped in both lists. For example,
                    // rows A1, Global Card and A2 give a start list of Select, All, A1 and A2, and
                    // an end list of Select, A1 and A2.
                    if (dr["AcctNum"].ToString() != "Global Card")
                        rpt_startprodid.Add(new ReportDetailsModel { StartProdId = dr["AcctNum"].ToString(), StartProdIdNum = dr["AcctName"].ToString() });
                }
                // FirstOrDefault picks the placeholder, so loading resets the selection to
                // "<--Select-->" until SetReportParameters or the user picks an account.
                SelectedStartProdId = rpt_startprodid.FirstOrDefault();

                foreach (DataRow dr in dsrptModulesData.Tables[7].AsEnumerable().ToList())
                {
                    if (dr["AcctNum"].ToString() != "Global Card")
                        rpt_endprodid.Add(new ReportDetailsModel { EndProdId = dr["AcctNum"].ToString(), EndProdIdNum = dr["AcctName"].ToString() });
                }
                SelectedEndProdId = rpt_endprodid.FirstOrDefault();
            }

            // Change notifications are raised for "startId" and "endId" after both lists are
            // rebuilt, so anything bound to those names can refresh.
            InvokePropertyChanged("startId");
            InvokePropertyChanged("endId");
        }
        #endregion
    }
}
