/*
 * Drives the report utilities screen: it runs the MPG calculation for a chosen scope and date
 * range, and loads, refreshes and clears the list of past calculation statuses. Apply starts the
 * calculation on a new thread and then reloads the status list, Refresh reloads it, Clear deletes
 * the stored statuses through Admin and reloads, and Cancel resets the form. The form state lives
 * in one ReportUtilitiesModel that must exist before GetMPGStatus runs, because that method sets
 * its IsStatusGridVisible flag. Status rows are rebuilt into a fresh list of models on each load.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using System.Windows;

using PhoenixSQL.Model;
using PhoenixSQL.Commands;
using PhoenixNextGen.PhoenixCore;



using System.Threading;
using System.Globalization;


#endregion

namespace PhoenixSQL.ViewModel
{
    class ReportUtilitiesViewModel : INotifyPropertyChanged
    {
        #region Report Utilities Variables


        private ReportUtilitiesModel rptUtilities_Data;
        private List<ReportUtilitiesModel> reportutilitiesdatacollection;
        /// <summary>
        /// Holds the raw rows from the last status query. It is cleared and replaced on each
        /// GetMPGStatus call.
        /// </summary>
        private List<DataRow> MpgStatusinfoList = new List<DataRow>();
        /// <summary>
        /// The constructor writes the page name to this shared object and clears its status
        /// message.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();

        /// <summary>
        /// Holds the last Admin result: the delete count in ClearExecuted, or the calculation code
        /// in CalculateMPG, where 101 means success and an exception forces 0.
        /// </summary>
        int iReturnValue;


        #endregion Report Utilities Variables

        #region Constructor and Private Methods
        public ReportUtilitiesViewModel()
        {
            try
            {
                #region Page Navigation
                objTotalNoOfRecordCount.PageName = global::PhoenixSQL.Properties.Resources.ReportUtilities;
                #endregion Page Navigation

                #region ToolTip Operations
                objTotalNoOfRecordCount.statusMsg = string.Empty;
                #endregion

                // The model is assigned before GetMPGStatus, which writes IsStatusGridVisible on
                // it. IsCalMpgForNew starts true, so the form opens with that option selected.
                ReportUtilitiesModel = new ReportUtilitiesModel();
                ReportUtilitiesModel.IsCalMpgForNew = true;

                GetMPGStatus();
            }
            catch (Exception ee)
            {
                // Any failure in setup, including the status query, is logged and swallowed, so
                // the view still gets a view model, possibly with no status list.
                ExceptionLogging.SaveExceptionToLogXML(ee, "ReportUtilitiesViewModel", "ReportUtilitiesViewModel()");
            }
        }

        #endregion Constructor and Private Methods

        #region Public Properties


        #region Public Properties

        public ReportUtilitiesModel ReportUtilitiesModel
        {
            get { return rptUtilities_Data; }
            set
            {
                rptUtilities_Data = value;
                this.InvokePropertyChanged("ReportUtilitiesModel");
            }
        }

        /// <summary>
        /// GetMPGStatus writes the backing field directly and bypasses this setter. The list change
        /// is therefore announced only where a caller raises the notification itself, as
        /// RefreshExecuted and ApplyMpgExecuted do.
        /// </summary>
        public List<ReportUtilitiesModel> ReportUtilitiesDataCollection
        {
            get { return reportutilitiesdatacollection; }
            set
            {
                reportutilitiesdatacollection = value;
                this.InvokePropertyChanged("ReportUtilitiesDataCollection");
            }
        }



        #endregion Public Properties
        #endregion Public Properties

        #region Command Properties
        private DelegateCommand applyCommand;
        private DelegateCommand refreshCommand;
        private DelegateCommand cancelCommand;
        private DelegateCommand clearCommand;

        public ICommand ApplyCommand
        {
            get
            {
                // Each command is created on first read and cached, so repeated reads of the
                // property return the same DelegateCommand.
                if (applyCommand == null)
                {
                    applyCommand = new DelegateCommand(
                            () => ApplyMpgExecuted()
                                                       );
                }
                return applyCommand;
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                if (refreshCommand == null)
                {
                    refreshCommand = new DelegateCommand(
                            () => RefreshExecuted()
                                                       );
                }
                return refreshCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new DelegateCommand(
                            () => CancelExecuted()
                                                       );
                }
                return cancelCommand;
            }
        }

        public ICommand ClearCommand
        {
            get
            {
                if (clearCommand == null)
                {
                    clearCommand = new DelegateCommand(
                            () => ClearExecuted()
                                                       );
                }
                return clearCommand;
            }
        }
        #endregion Properties for Commands

        #region Command Properties Execute Methods

        private void ClearExecuted()
        {
            try
            {
                Admin objAdmin = new Admin();
                iReturnValue = objAdmin.DeleteMPGStatus();
                // A count above zero means rows were removed; zero or less is reported as nothing
                // to clear. The list is reloaded either way.
                if (iReturnValue > 0)
                {
                    MessageBox.Show("MPG Calculation Status Cleared Successfully. ", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show("There are no records to clear. ", PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                RefreshExecuted();
            }
            catch (Exception ee)
            {
                ExceptionLogging.SaveExceptionToLogXML(ee, "ReportUtilitiesViewModel", "ClearExecuted()");
            }
        }

        private void CancelExecuted()
        {
            try
            {
                ClearControls();
            }
            catch (Exception ee)
            {
                ExceptionLogging.SaveExceptionToLogXML(ee, "ReportUtilitiesViewModel", "CancelExecuted()");
            }
        }

        private void ClearControls()
        {
            // Order matters here: setting IsAll to false switches both date flags on, and the two
            // lines after it are what leave them off.
            ReportUtilitiesModel.IsCalMpgForNew = true;
            ReportUtilitiesModel.IsAll = false;
            ReportUtilitiesModel.IsStartDate = false;
            ReportUtilitiesModel.IsEndDate = false;
            ReportUtilitiesModel.StartingDateRptUtil = "";
            ReportUtilitiesModel.EndingDateRptUtil = "";

            GetMPGStatus();
        }

        private void RefreshExecuted()
        {
            try
            {
                GetMPGStatus();
                InvokePropertyChanged("ReportUtilitiesDataCollection");
            }
            catch (Exception ee)
            {
                ExceptionLogging.SaveExceptionToLogXML(ee, "ReportUtilitiesViewModel", "RefreshExecuted()");
            }
        }

        private void ApplyMpgExecuted()
        {
            try
            {
                // The calculation runs on its own thread so the command can return. The status
                // list is reloaded after a one-second sleep, so it shows whatever status exists at
                // that moment, and later changes appear on the next Refresh.
                ThreadStart starter = new ThreadStart(CalculateMPG);
                Thread thrd = new Thread(starter);
                thrd.Start();

                Thread.Sleep(1000);
                GetMPGStatus();
                InvokePropertyChanged("ReportUtilitiesDataCollection");
            }
            catch (Exception ee)
            {
                ExceptionLogging.SaveExceptionToLogXML(ee, "ReportUtilitiesViewModel", "ApplyMpgExecuted()");
            }
        }

        public void CalculateMPG()
        {
            // The thread's UI culture becomes en-US. Its CurrentCulture, however, ends as a clone
            // of the culture it started with, using the short date pattern M/dd/yyyy and the
            // separator "/", because the en-US assignment is replaced two lines later. This
            // culture governs both the default date strings and the parsing of the user's dates
            // below.
            CultureInfo initialCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            initialCulture.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
            initialCulture.DateTimeFormat.DateSeparator = "/";
            Thread.CurrentThread.CurrentCulture = initialCulture;

            bool IsAll, IsCalMpgForAll;

            IsCalMpgForAll = ReportUtilitiesModel.IsCalMpgForAll;
            IsAll = ReportUtilitiesModel.IsAll;

            // Only a date-range run, with IsCalMpgForAll on and IsAll off, requires both date
            // strings. It stops with a warning if either is null or empty.
            if (ReportUtilitiesModel.IsCalMpgForAll && IsAll == false)
            {
                if (ReportUtilitiesModel.StartingDateRptUtil == null || ReportUtilitiesModel.StartingDateRptUtil == "")
                {
                    MessageBox.Show(global::PhoenixSQL.Properties.Resources.ReportUtilBeginDate, global::PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (ReportUtilitiesModel.EndingDateRptUtil == null || ReportUtilitiesModel.EndingDateRptUtil == "")
                {
                    MessageBox.Show(global::PhoenixSQL.Properties.Resources.ReportUtilEndDate, global::PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            DateTime StartDate, EndDate;
            // A blank start defaults to the start of today: the date is formatted with the short
            // pattern set above, "12:00 AM" is appended, and Convert.ToDateTime parses it back
            // under the same culture. A non-blank string that fails TryParse stops with the
            // begin-date warning.
            if (ReportUtilitiesModel.StartingDateRptUtil == null || ReportUtilitiesModel.StartingDateRptUtil == "")
                StartDate = Convert.ToDateTime(DateTime.Now.Date.ToShortDateString() + " 12:00 AM");
            else if (!DateTime.TryParse(ReportUtilitiesModel.StartingDateRptUtil, out StartDate))
            {
                MessageBox.Show(global::PhoenixSQL.Properties.Resources.ReportUtilBeginDate, global::PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // A blank end defaults to 11:59 PM today, so the default range covers today only up to
            // that minute.
            if (ReportUtilitiesModel.EndingDateRptUtil == null || ReportUtilitiesModel.EndingDateRptUtil == "")
                EndDate = Convert.ToDateTime(DateTime.Now.Date.ToShortDateString() + " 11:59 PM");
            else if (!DateTime.TryParse(ReportUtilitiesModel.EndingDateRptUtil, out EndDate))
            {
                MessageBox.Show(global::PhoenixSQL.Properties.Resources.ReportUtilEndDate, global::PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            Admin objAdmin = new Admin();
            string message = string.Empty;

            // The flags passed to Admin are not copied from the form. IsCalMpgForNew gives (true,
            // false), IsCalMpgForAll with IsAll gives (true, true), and IsCalMpgForAll without
            // IsAll gives (false, false); otherwise the values read from the model pass through
            // unchanged. For example, a date-range run arrives with IsCalMpgForAll true and IsAll
            // false and is sent as false, false.
            if (ReportUtilitiesModel.IsCalMpgForNew)
            {
                IsCalMpgForAll = true;
                IsAll = false;
            }
            else if (ReportUtilitiesModel.IsCalMpgForAll && (IsAll != false))
            {
                IsCalMpgForAll = true;
                IsAll = true;
            }
            else if (ReportUtilitiesModel.IsCalMpgForAll && IsAll == false)
            {
                IsCalMpgForAll = false;
                IsAll = false;
            }

            try
            {
                // A start later than the end stops with a warning; an equal start and end is
                // accepted.
                if (StartDate > EndDate)
                {
                    MessageBox.Show(global::PhoenixSQL.Properties.Resources.ReportStartDateEndDate, global::PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                iReturnValue = objAdmin.CalculateMPG(IsCalMpgForAll, IsAll, StartDate, EndDate);
            }
            catch (Exception ee)
            {
                message = ee.Message;
                iReturnValue = 0;
                ExceptionLogging.SaveExceptionToLogXML(ee, "ReportUtilitiesViewModel", "CalculateMPG()");
            }

            // Only a return of 101 counts as success. Any other value, including the 0 set after
            // an exception, shows the failure message.
            if (iReturnValue == 101)
            {
                MessageBox.Show(global::PhoenixSQL.Properties.Resources.ReportUtilMPGSuccess, global::PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite);
            }
            else
            {
                MessageBox.Show(global::PhoenixSQL.Properties.Resources.ReportUtilMPGFailed, global::PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite);
            }
        }

        /// <summary>
        /// Reads only the first table of the status result, which must have Date and Status
        /// columns. Each row becomes a model with just those two strings set.
        /// </summary>
        public void GetMPGStatus()
        {
            Admin objAdmin = new Admin();

            DataSet dsMpgStatusinfo = new DataSet();

            dsMpgStatusinfo = objAdmin.GetMPGCalcStatus();

            DataTable dtMpgStatus = new DataTable();
            dtMpgStatus = dsMpgStatusinfo.Tables[0];
            reportutilitiesdatacollection = new List<ReportUtilitiesModel>();
            MpgStatusinfoList.Clear();
            foreach (DataRow section in dtMpgStatus.Rows)
            {

                // Each pass assigns the whole table as a list, so after the loop the list holds
                // every row once. When the table has no rows, the loop never runs and the list
                // stays empty from the Clear above.
                MpgStatusinfoList = dtMpgStatus.AsEnumerable().ToList<DataRow>();
            }
            
            if (MpgStatusinfoList.Count > 0)
            {
                foreach (DataRow dtSectionrow in MpgStatusinfoList)
                {
                    reportutilitiesdatacollection.Add(new ReportUtilitiesModel
                    {
                        StatusDateTime = dtSectionrow["Date"].ToString(),
                        Status = dtSectionrow["Status"].ToString()
                    });
                }
                // The status grid is shown only when at least one status row came back.
                ReportUtilitiesModel.IsStatusGridVisible = true;
            }

            else
                ReportUtilitiesModel.IsStatusGridVisible = false;
        }

        #endregion Command Properties Execute Methods
        #region PropertyChangedEventHandler Block

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising when no binding has subscribed.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
