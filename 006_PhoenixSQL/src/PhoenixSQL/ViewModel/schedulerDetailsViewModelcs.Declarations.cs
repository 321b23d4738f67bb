/*
 * Part of the scheduler details view model: shared static flags, validation delegate types, change
 * notification, the save command handler and filling of the start and end account dropdowns.
 * FillAccountWithGlobalCard rebuilds both lists from table 7 of the report module data for the
 * selected report, then selects the first entry of each. CommandExecute runs the view's
 * validation, asks for confirmation and then inserts the scheduler details.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL.ViewModel
{
    partial class schedulerDetailsViewModelcs: INotifyPropertyChanged
    {
        #region Global Variable
        /// <summary>
        /// These flags are static, so their values are shared by every instance of this view model
        /// in the process.
        /// </summary>
        public static bool isInitilizeSchedulerViewModel = false;
        public static bool isSchedulerDetailsSaved = true;
        public static bool isSchedulerValidationsFailed = false;

        #endregion
        #region "ViewModel"
        public delegate bool dlgFocus();
        public delegate bool dlgValidateView();
        #endregion
        #region Function
        /// <summary>
        /// This method is used to fill global card ID dropdown values
        /// </summary>
        private void FillAccountWithGlobalCard()
        {
            // Both lists are replaced with new ones on each call, so entries from a previously
            // selected report do not carry over.
            rpt_startprodid = null;
            rpt_startprodid = new List<ReportDetailsModel>();
            rpt_endprodid = null;
            rpt_endprodid = new List<ReportDetailsModel>();
            DataSet rptdataset = new DataSet();
            PhoenixNextGen.PhoenixCore.Reports rpt = new PhoenixNextGen.PhoenixCore.Reports();
            // The selected report's module name decides which data comes back, sorted by
            // ReportName ascending.
            rptdataset = rpt.RptModule(SelectedReportDataCollection.EventReportModuleName, "ReportName", "Asc", "1");

            // A placeholder heads both lists even when no accounts come back, so each list has at
            // least one entry.
            rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "<--Select-->", StartProdIdNum = "<--Select-->" });
            rpt_endprodid.Add(new ReportDetailsModel { EndProdId = "<--Select-->", EndProdIdNum = "<--Select-->" });
            if (rptdataset.Tables[7].Rows.Count > 0)
            {
                // Only the start list gets an "All" entry, placed after the placeholder and only
                // when accounts exist. AcctNum and AcctName fill the two fields of each account
                // entry.
                rpt_startprodid.Add(new ReportDetailsModel { StartProdId = "All", StartProdIdNum = "All" });
                foreach (DataRow dataRow in rptdataset.Tables[7].AsEnumerable().ToList())
                {
                    rpt_startprodid.Add(new ReportDetailsModel { StartProdId = dataRow["AcctNum"].ToString(), StartProdIdNum = dataRow["AcctName"].ToString() });
                }
                // FirstOrDefault returns the placeholder here, so the start selection resets to
                // "<--Select-->"; the end selection below does the same.
                SelectedStartProdId = rpt_startprodid.FirstOrDefault();

                foreach (DataRow dataRow in rptdataset.Tables[7].AsEnumerable().ToList())
                {
                    rpt_endprodid.Add(new ReportDetailsModel { EndProdId = dataRow["AcctNum"].ToString(), EndProdIdNum = dataRow["AcctName"].ToString() });
                }
                SelectedEndProdId = rpt_endprodid.FirstOrDefault();
            }
            
            // Notices for the startId and endId names are raised whatever the row count.
            this.InvokePropertyChanged("startId");
            this.InvokePropertyChanged("endId");
        }
        #endregion

        #region NotifyProperty
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// This method is used to call validate method and then save/update the scheduler details
        /// </summary>
        private void CommandExecute()
        {
            try
            {
                // A failed validation shows the required-fields message. If validation passes but
                // SchedulerDetailsModel is null, nothing happens.
                if (ValidateView())
                {
                    if (SchedulerDetailsModel != null)
                    {
                        MessageBoxResult result = MessageBox.Show(Properties.Resources.PopUpSaverecord, "Save Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (result == MessageBoxResult.Yes)
                        {
                            // Saving happens only after the user answers Yes to the confirmation.
                            this.InsertSchedulerInfo();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite);
                }
            }
            catch (Exception ex)
            {
                // Errors, including any from InsertSchedulerInfo, are logged and not rethrown.
                ExceptionLogging.SaveExceptionToLogXML(ex, "schedulerDetailsViewModelcs", "CommandExecute()");
            }
        }

        /// <summary>
        /// This method is used to enable/disable the command execution based on the conditions
        /// </summary>
        /// <returns>return true if the command is enabled else retun false</returns>
        private bool CanCommandExecute()
        {
            // Returns true unconditionally, so the command is enabled at all times.
            return true;
        }

        #endregion
    }
}
