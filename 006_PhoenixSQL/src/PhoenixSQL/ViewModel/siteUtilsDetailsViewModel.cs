/*
 * Drives a site utilities form: it lists sites that have pumps, lets the user pick one, and runs
 * the chosen utility, shows its request history or clears it. The form state lives in util_Data,
 * which the view binds to and which each command reads when it runs. Picking a site copies its ids
 * into util_Data and hides the status grid. Run either imports a transaction file or files a
 * backup, restore or mail-log request and reports its result code. Status fills
 * StatusDataCollection and shows the grid, and Clear empties the collection and hides the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model for the Site Utilities tab of the Sites module and for siteUtilitesPageInfo.
    /// Backup, restore and the e-mailing of a site's log are filed as requests that the service
    /// engine carries out (SiteBackupRestoreRequest); Status shows how the requests of the site
    /// went, Clear removes the finished ones. Import reads a transaction file (.trn) that the
    /// engine wrote during a poll and stores its transactions as a poll does.
    /// </summary>
    class siteUtilsDetailsViewModel : INotifyPropertyChanged
    {
        #region Variables
        /// <summary>
        /// When set, RunExecuted calls this first, and a false result stops the run before any site
        /// check or message.
        /// </summary>
        public delegate bool dlgValidateView();
        public dlgValidateView ValidateView;

        /// <summary>
        /// A shared instance; the constructor writes this page's name and its record count message
        /// into it.
        /// </summary>
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        PageNamesModel Page_Data = new PageNamesModel();
        /// <summary>
        /// The bound form model: utility flags, mail-log date, e-mail, .trn path, import status
        /// text and status grid visibility.
        /// </summary>
        SiteUtilsModel util_Data;
        SiteUtilsModel SelectedUtil_Site;
        List<SiteUtilsModel> util_Sites;
        /// <summary>
        /// Null until Status runs, and set back to null by Clear.
        /// </summary>
        List<SiteUtilsModel> util_Status;
        private DelegateCommand runCommand, statusCommand, clearCommand, browseCommand;
        #endregion

        #region Constructor
        public siteUtilsDetailsViewModel()
        {
            // Any failure here is logged, and the fields set before it stay as they are.
            try
            {
                util_Data = new SiteUtilsModel();
                util_Data.ISUtilBackup = true;
                // A mail-log date of today in month/day/year form is ready before the user picks
                // that option.
                util_Data.UtilMailLogdate = DateTime.Today.ToString("MM/dd/yyyy");
                GetSites();
                objTotalNoOfRecordCount.PageName = Page_Data.SiteUtilities;
                // Count minus one leaves out the placeholder entry: the placeholder plus 3 sites
                // gives a Count of 4, so the message shows 3.
                objTotalNoOfRecordCount.statusMsg = Page_Data.NoofRecords + (util_Sites.Count - 1).ToString();
                Publicvalues.SiteutilitiesRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "siteUtilsDetailsViewModel", "siteUtilsDetailsViewModel()", 8); }
        }
        #endregion

        #region Properties
        public SiteUtilsModel SiteUtilsModel
        {
            get { return util_Data; }
            // Commands read util_Data when they run, so they use the model assigned here.
            set
            {
                util_Data = value;
                InvokePropertyChanged("SiteUtilsModel");
            }
        }

        public List<SiteUtilsModel> UtilSites { get { return util_Sites; } }

        public SiteUtilsModel SelectedUtilSite
        {
            get { return SelectedUtil_Site; }
            set
            {
                SelectedUtil_Site = value;
                // Ids are copied only for a non-null site; on null, util_Data keeps the previous
                // site's ids.
                if (value != null)
                {
                    util_Data.UtillSiteID = value.UtillSiteID;
                    util_Data.UtillSiteID_ID = value.UtillSiteID_ID;
                }
                // Any change of site hides the grid, so rows of the previous site are not left on
                // view.
                util_Data.IsStatusGridVisible = false;
                InvokePropertyChanged("SelectedUtilSite");
            }
        }

        public List<SiteUtilsModel> StatusDataCollection { get { return util_Status; } }

        /// <summary>
        /// Each command is created on first read and then reused.
        /// </summary>
        public ICommand RunCommand { get { if (runCommand == null) runCommand = new DelegateCommand(RunExecuted); return runCommand; } }
        public ICommand StatusCommand { get { if (statusCommand == null) statusCommand = new DelegateCommand(StatusExecuted); return statusCommand; } }
        public ICommand ClearCommand { get { if (clearCommand == null) clearCommand = new DelegateCommand(ClearExecuted); return clearCommand; } }
        public ICommand BrowseCommand { get { if (browseCommand == null) browseCommand = new DelegateCommand(BrowseExecuted); return browseCommand; } }
        #endregion

        #region Methods
        private void GetSites()
        {
            // The placeholder has id "0", which IsSiteSelected treats as no site chosen.
            util_Sites = new List<SiteUtilsModel> { new SiteUtilsModel { UtillSiteID = "<--Select-->", UtillSiteID_ID = "0" } };
            foreach (DataRow dr in new Pumps().GetSiteIdForPumps("1").Tables[0].Rows)
            {
                // The display text joins id and short name, so a site 12 named Main shows "12
                // Main" and keeps id "12".
                util_Sites.Add(new SiteUtilsModel { UtillSiteID = dr["SiteId"].ToString() + " " + dr["ShortName"].ToString(), UtillSiteID_ID = dr["SiteId"].ToString() });
            }
            // Going through the setter copies the placeholder's id "0" into util_Data and hides
            // the grid.
            SelectedUtilSite = util_Sites[0];
            InvokePropertyChanged("UtilSites");
        }

        private bool IsSiteSelected()
        {
            // Callers return at once on false, so no command reaches the database without a real
            // site id.
            if (SelectedUtilSite == null || SelectedUtilSite.UtillSiteID_ID == "0")
            {
                MessageBox.Show(Resources.ShdlrSelectSite, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the chosen utility for the chosen site.
        /// </summary>
        private void RunExecuted()
        {
            try
            {
                // The view check runs first; when it fails, the site message is not shown.
                if ((ValidateView != null && !ValidateView.Invoke()) || !IsSiteSelected())
                {
                    return;
                }
                string sSiteId = SelectedUtilSite.UtillSiteID_ID;
                // Import is checked before the other options, so it wins when its flag is set.
                if (util_Data.ISUtilImprtLog)
                {
                    ImportTrnFile(sSiteId, util_Data.UtilTRNfilepath);
                    return;
                }
                // The first set flag wins, in the order backup, restore, mail log; with backup and
                // restore both set the type is "B".
                string sType = util_Data.ISUtilBackup ? "B" : util_Data.ISUtilRestore ? "R" : util_Data.ISUtilMailLog ? "L" : null;
                if (sType == null)
                {
                    MessageBox.Show(Resources.RequireFields, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // A mail-log request needs both a date and an address; the other types pass null
                // for both.
                if (sType == "L" && (string.IsNullOrEmpty(util_Data.UtilMailLogdate) || string.IsNullOrEmpty(util_Data.Email)))
                {
                    MessageBox.Show(Resources.RequireFields, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // 444: the site has no connection set up; 752: a request of the site is pending
                // already; 751: filed.
                int iResult = new Site().SaveSiteUtilityRequest(sSiteId, "sysadmin", sType,
                    sType == "L" ? util_Data.UtilMailLogdate : null, sType == "L" ? util_Data.Email : null);
                // Any code other than 444 and 752 gets the filed message.
                string sMessage = iResult == 444 ? Resources.ShdlrConnection
                    : iResult == 752 ? Resources.ShdlrRequestHistory
                    : Resources.ShdlrEventHistory;
                MessageBox.Show(sMessage, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "siteUtilsDetailsViewModel", "RunExecuted()", 8); }
        }

        /// <summary>
        /// Stores the transactions of a transaction file for the chosen site and shows the counts.
        /// </summary>
        private void ImportTrnFile(string sSiteId, string sPath)
        {
            // An empty path or a file that does not exist stops the import before anything is
            // read.
            if (string.IsNullOrEmpty(sPath) || !File.Exists(sPath))
            {
                MessageBox.Show(Resources.RequireFields, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The whole file is read into lines and handed over at once; a null row means nothing
            // was stored.
            DataRow drResult = new Site().ImportTrnFile(sSiteId, File.ReadAllLines(sPath));
            // The status line reads like "Records: 10, saved: 8, incomplete: 1, duplicates: 1,
            // discarded: 0".
            util_Data.TRNFileUpdateStatus = drResult == null ? Resources.CardImportNoRecordsSaved
                : "Records: " + drResult["NumRecords"] + ", saved: " + drResult["Successful"] + ", incomplete: " + drResult["UnSuccessful"]
                  + ", duplicates: " + drResult["Duplicates"] + ", discarded: " + drResult["Discarded"];
            util_Data.TRNFileUpdateStatusVisible = true;
        }

        private void BrowseExecuted()
        {
            Microsoft.Win32.OpenFileDialog dlgOpen = new Microsoft.Win32.OpenFileDialog { Filter = "Transaction files (*.trn)|*.trn|All files (*.*)|*.*" };
            // ShowDialog returns a nullable bool, so the path is changed only on an explicit OK.
            if (dlgOpen.ShowDialog() == true)
            {
                util_Data.UtilTRNfilepath = dlgOpen.FileName;
            }
        }

        /// <summary>
        /// Shows how the requests of the chosen site went.
        /// </summary>
        private void StatusExecuted()
        {
            try
            {
                if (!IsSiteSelected())
                {
                    return;
                }
                // A new list each time gives the bound grid a new reference to pick up after the
                // notification.
                util_Status = new List<SiteUtilsModel>();
                foreach (DataRow dr in new Site().GetSiteUtilityStatus(SelectedUtilSite.UtillSiteID_ID).Tables[0].Rows)
                {
                    util_Status.Add(new SiteUtilsModel
                    {
                        StatusSiteID = dr["SiteId"].ToString(),
                        StatusUtilitiesOption = dr["UtilityOption"].ToString(),
                        StatusMessageFromFsc = dr["Message"].ToString(),
                        StatusDateTime = dr["RequestTime"].ToString()
                    });
                }
                InvokePropertyChanged("StatusDataCollection");
                util_Data.IsStatusGridVisible = true;
                // An empty result still shows the grid, with a message on top.
                if (util_Status.Count == 0)
                {
                    MessageBox.Show(Resources.SiteNoRecordsFound, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "siteUtilsDetailsViewModel", "StatusExecuted()", 8); }
        }

        /// <summary>
        /// Removes the finished requests of the chosen site; "-755" means there were none.
        /// </summary>
        private void ClearExecuted()
        {
            try
            {
                if (!IsSiteSelected())
                {
                    return;
                }
                // The result is a string code; "-755" gets the no-records message and anything
                // else the cleared message.
                string sResult = new Site().ClearSiteUtilityStatus(SelectedUtilSite.UtillSiteID_ID, "sysadmin");
                MessageBox.Show(sResult == "-755" ? Resources.SiteNoRecordstoclear : Resources.SiteClearedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // Dropping the list empties the bound grid; it stays hidden until Status runs
                // again.
                util_Status = null;
                InvokePropertyChanged("StatusDataCollection");
                util_Data.IsStatusGridVisible = false;
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "siteUtilsDetailsViewModel", "ClearExecuted()", 8); }
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            // The event is raised only when the view has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
