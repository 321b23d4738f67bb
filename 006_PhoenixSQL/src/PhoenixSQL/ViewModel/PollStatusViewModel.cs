/*
 * Loads a list of poll status rows for a grid and offers a command that clears them. The
 * constructor fills site_History once through GetPollStatus, which calls Site.GetPollStatus and
 * copies named columns of each returned row into a PollStatusModel as strings. ClearSiteCommand
 * runs ClearExecuted, which calls Admin.ClearSchedulerStatus, shows a message box, drops the list
 * and then raises the collection's change notification so bindings read the null list. Errors in
 * loading and clearing are logged through ExceptionLogging rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Input;
using System.Windows.Forms;

using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Model;
using PhoenixSQL.Commands;
using PhoenixSQL.Properties;

namespace PhoenixSQL.ViewModel
{
    class PollStatusViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        #region Declarations

        /// <summary>
        /// Command to delegate clear events
        /// </summary>
        DelegateCommand clearSiteCommand;

        /// <summary>
        /// Backs SiteHistoryDataCollection; GetPollStatus and ClearEvents write this field
        /// directly, so neither raises a notification itself.
        /// </summary>
        List<PollStatusModel> site_History;

        PollStatusModel SelectedSite_SiteHistory;

        #endregion

        #region Constructor

        /// <summary>
        /// A loading failure is logged and not rethrown, so the view model still builds;
        /// site_History then holds whatever rows were added before the error, possibly none.
        /// </summary>
        public PollStatusViewModel()
        {
            try
            {
                GetPollStatus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollStatusViewModel", "PollStatusViewModel()", 8);
            }
        }

        #endregion

        #region Models

        public List<PollStatusModel> SiteHistoryDataCollection
        {
            get
            {
                return site_History;
            }
            set
            {
                site_History = value;
                InvokePropertyChanged("SiteHistoryDataCollection");
            }
        }

        public PollStatusModel SelectedSiteHistoryDataCollection
        {
            get
            {
                return SelectedSite_SiteHistory;
            }
            set
            {
                SelectedSite_SiteHistory = value;
                InvokePropertyChanged("SelectedSiteHistoryDataCollection");
            }
        }

        #endregion

        #region Get Data

        /// <summary>
        /// Get Poll Status
        /// </summary>
        private void GetPollStatus()
        {
            // Assigned first, so the collection is an empty list rather than null even when the
            // query returns no rows or throws.
            site_History = new List<PollStatusModel>();
            Int32 rowsAffected;
            List<DataRow> pollser = new List<DataRow>();
            PhoenixNextGen.PhoenixCore.Site objPsStatus = new Site();
            DataSet pollsat = new DataSet();
            // With no tables pollser stays the empty list created above, and the count check below
            // skips the copy.
            foreach (DataTable table in objPsStatus.GetPollStatus(0, 50, out rowsAffected, "1").Tables)
            {
                pollser = table.AsEnumerable().ToList<DataRow>();
            }
            if (pollser.Count > 0)
            {
                foreach (DataRow dr in pollser)
                {
                    // Every column is read by name and turned into a string; a DBNull value
                    // becomes an empty string, while a missing column throws and ends the load.
                    site_History.Add(
                        new PollStatusModel
                        {
                            SiteId = dr["SiteID"].ToString(),
                            Polldate = dr["Date"].ToString(),
                            PollNumRecords = dr["NumRecords"].ToString(),
                            PollSucessful = dr["Successful"].ToString(),
                            PollUnSucessful = dr["UnSuccessful"].ToString(),
                            PollDuplicates = dr["Duplicates"].ToString(),
                            PollDiscard = dr["Discarded"].ToString(),
                            PollImportType = dr["ImportType"].ToString(),
                            PollInventoryRecs = dr["InventoryRecs"].ToString(),
                            PollDeliveryRecs = dr["DeliveryRecs"].ToString(),
                            PollDeliveryDups = dr["DeliveryDups"].ToString()
                        }
                        );

                }
            }
        }

        #endregion

        #region Clear Events

        /// <summary>
        /// Intialize delegate command to clear data
        /// </summary>
        public ICommand ClearSiteCommand
        {
            // Created on first read and reused, so every binding gets the same command instance.
            get
            {
                if (this.clearSiteCommand == null)
                {
                    this.clearSiteCommand = new DelegateCommand(this.ClearExecuted);
                }

                return this.clearSiteCommand;
            }
        }

        /// <summary>
        /// Dclare delegate action to execute clear command
        /// </summary>
        public void ClearExecuted()
        {
            try
            {
                ClearEvents("0");
                // ClearEvents sets the field, not the property, so this call is what tells the
                // view the list is now null.
                this.InvokePropertyChanged("SiteHistoryDataCollection");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollStatusViewModel", "ClearExecuted()", 8);
            }
        }

        /// <summary>
        /// Clear events using site id
        /// </summary>
        /// <param name="siteID">site id</param>
        private void ClearEvents(string siteID)
        {
            string strMsg = string.Empty;
            PhoenixNextGen.PhoenixCore.Admin objSite = new Admin();

            // The returned string is compared with one specific code; any other result, including
            // null, shows the success message.
            string iTestVal = objSite.ClearSchedulerStatus("0", "PollStatus", "Sysadmin");
            if (iTestVal == "-755")
            {
                strMsg = "There are no records to clear";
            }
            else
            {
                strMsg = "Your record has been cleared successfully";
            }
            // The message box blocks until closed, and site_History is dropped only afterward.
            MessageBox.Show(strMsg, Resources.ConfPhoenixSQLLite, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            site_History = null;
        }


        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
