/*
 * Lets the user tick sites in a grid, file card requests for them, and then view and clear the
 * request history. The constructor loads the sites once and adds an unticked Select column, and
 * every later step reads the ticks through SelectedSites. The four request commands each call
 * FileRequests with their own kind, which files one request per ticked site. FileRequests and
 * Clear both end by calling HistoryExecuted, which queries with the ticked sites and
 * SelectedActivity. The constructor and the history refresh both write a record count to the
 * shared status line.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model for Card Utility: the sites to tick, the requests it files for the service
    /// engine for each ticked site (send the changed cards, resend all cards, back the cards up,
    /// restore them), the history of those requests by activity, its clearing, and the card
    /// import window.
    /// </summary>
    class cardUtilDetailsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared instance from GetInstance. Its status line shows the site count at start, and
        /// each history refresh replaces that with the history row count.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        private PageNamesModel objPageNames = new PageNamesModel();
        private Cards objClsCards = new Cards();
        private DataTable dtSites;
        private DataView historyData;
        private string selectedActivity = "All";
        private DelegateCommand updateCommand;
        private DelegateCommand resendCommand;
        private DelegateCommand backupCommand;
        private DelegateCommand restoreCommand;
        private DelegateCommand importCommand;
        private DelegateCommand historyCommand;
        private DelegateCommand clearCommand;

        public cardUtilDetailsViewModel()
        {
            try
            {
                // The argument "1" is passed to the site query as given.
                dtSites = objClsCards.GetCardUtilitySites("1").Tables[0];
                // SetOrdinal(0) makes the tick box the first grid column.
                dtSites.Columns.Add("Select", typeof(bool)).SetOrdinal(0);
                foreach (DataRow dr in dtSites.Rows)
                {
                    // Every row starts unticked, so the bool cast in SelectedSites finds a value.
                    dr["Select"] = false;
                }
                objTotalNoOfRecordCount.PageName = objPageNames.CardUtilities;
                // For example, 5 loaded sites give NoofRecords followed by "5".
                objTotalNoOfRecordCount.statusMsg = objPageNames.NoofRecords + dtSites.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                // If loading fails, dtSites stays null and SiteData returns null, so the grid
                // shows no sites.
                ExceptionLogging.SaveExceptionToLogXML(ex, "cardUtilDetailsViewModel", "cardUtilDetailsViewModel()", 8);
            }
        }

        #region Binding properties
        /// <summary>The sites, with a Select column to tick.</summary>
        public DataView SiteData
        {
            get { return dtSites == null ? null : dtSites.DefaultView; }
        }

        /// <summary>
        /// The kinds other than "All" are the same strings the request commands file. A new list is
        /// built on each read.
        /// </summary>
        public List<string> ActivityList
        {
            get { return new List<string>() { "All", "Update", "Resend", "Backup", "Restore" }; }
        }

        /// <summary>The kind of request the history shows and Clear clears.</summary>
        public string SelectedActivity
        {
            get { return selectedActivity; }
            set
            {
                // A null selection falls back to "All".
                selectedActivity = value ?? "All";
                InvokePropertyChanged("SelectedActivity");
                // The history is requeried only after it has been shown once, so changing the
                // activity before the first History click runs no query.
                if (historyData != null)
                    HistoryExecuted();
            }
        }

        public DataView HistoryData
        {
            get { return historyData; }
            set { historyData = value; InvokePropertyChanged("HistoryData"); }
        }
        #endregion

        #region Commands
        public ICommand UpdateCommand
        {
            get
            {
                // Each command is built on its first read and reused after that. The lambda fixes
                // the request kind that FileRequests passes on as sAction.
                if (updateCommand == null)
                    updateCommand = new DelegateCommand(() => FileRequests("Update"));
                return updateCommand;
            }
        }

        public ICommand ResendCommand
        {
            get
            {
                if (resendCommand == null)
                    resendCommand = new DelegateCommand(() => FileRequests("Resend"));
                return resendCommand;
            }
        }

        public ICommand BackupCommand
        {
            get
            {
                if (backupCommand == null)
                    backupCommand = new DelegateCommand(() => FileRequests("Backup"));
                return backupCommand;
            }
        }

        public ICommand RestoreCommand
        {
            get
            {
                if (restoreCommand == null)
                    restoreCommand = new DelegateCommand(() => FileRequests("Restore"));
                return restoreCommand;
            }
        }

        public ICommand ImportCommand
        {
            get
            {
                if (importCommand == null)
                    importCommand = new DelegateCommand(this.ImportExecuted);
                return importCommand;
            }
        }

        public ICommand HistoryCommand
        {
            get
            {
                if (historyCommand == null)
                    historyCommand = new DelegateCommand(this.HistoryExecuted);
                return historyCommand;
            }
        }

        public ICommand ClearCommand
        {
            get
            {
                if (clearCommand == null)
                    clearCommand = new DelegateCommand(this.ClearExecuted);
                return clearCommand;
            }
        }
        #endregion

        #region Methods
        private List<string> SelectedSites()
        {
            // Only rows whose Select is true count; DBNull counts as unticked. Site IDs are
            // returned as text, in grid row order.
            return (from DataRow dr in dtSites.Rows where dr["Select"] != DBNull.Value && (bool)dr["Select"] select dr["SiteId"].ToString()).ToList();
        }

        /// <summary>
        /// Files one request of the kind for each ticked site; a site with one still pending is
        /// reported and skipped. The history then shows the requests.
        /// </summary>
        private void FileRequests(string sAction)
        {
            try
            {
                List<string> sites = SelectedSites();
                // With no site ticked, the user is warned and nothing is filed.
                if (sites.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.SelectSiteID, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                List<string> pending = new List<string>();
                foreach (string sSiteId in sites)
                {
                    // Only the result "1" counts as filed. Any other result puts the site on the
                    // pending list.
                    if (objClsCards.SaveCardUtilityRequest(sSiteId, sAction, "sysadmin") != "1")
                    {
                        pending.Add(sSiteId);
                    }
                }
                if (pending.Count > 0)
                {
                    // For example, if sites 3 and 7 are refused, the message ends with "(3, 7)".
                    // Sites that were filed are not named.
                    MessageBox.Show(Properties.Resources.ShdlrRequestHistory + " (" + String.Join(", ", pending) + ")", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ShdlrEventHistory, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                // Refreshes the history so the new requests show, even when some sites were
                // refused.
                HistoryExecuted();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "cardUtilDetailsViewModel", "FileRequests()", 8);
            }
        }

        /// <summary>
        /// The requests of the ticked sites (all sites when none is ticked) of the chosen activity.
        /// </summary>
        private void HistoryExecuted()
        {
            try
            {
                // The IDs are joined with commas and no spaces, for example "3,7", or an empty
                // string when nothing is ticked. Setting HistoryData raises the change for the
                // grid.
                HistoryData = objClsCards.GetCardUtilityHistory(String.Join(",", SelectedSites()), selectedActivity).Tables[0].DefaultView;
                // The count now shows history rows, replacing the site count.
                objTotalNoOfRecordCount.statusMsg = objPageNames.NoofRecords + historyData.Count.ToString();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "cardUtilDetailsViewModel", "HistoryExecuted()", 8);
            }
        }

        private void ClearExecuted()
        {
            try
            {
                // Any answer but Yes leaves the history untouched.
                if (MessageBox.Show(Properties.Resources.DeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }
                // Clears with the same filter the history view uses: the ticked sites and the
                // selected activity.
                string result = objClsCards.ClearCardUtilityHistory(String.Join(",", SelectedSites()), selectedActivity, "sysadmin");
                // "-755" is reported as nothing to clear. Any other result is reported as cleared.
                if (result == "-755")
                    MessageBox.Show(Properties.Resources.SiteNoRecordstoclear, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                else
                    MessageBox.Show(Properties.Resources.SiteClearedRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                // Requeries so the grid shows only the rows that remain.
                HistoryExecuted();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "cardUtilDetailsViewModel", "ClearExecuted()", 8);
            }
        }

        /// <summary>Opens the card import window.</summary>
        private void ImportExecuted()
        {
            // ShowDialog blocks until the import window closes. The window is owned by
            // MainPage.main.
            CardImport import = new CardImport();
            import.Owner = MainPage.main;
            import.ShowDialog();
        }
        #endregion

        #region PropertyChanged Event Handler
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            // The event is raised only when something has subscribed.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
