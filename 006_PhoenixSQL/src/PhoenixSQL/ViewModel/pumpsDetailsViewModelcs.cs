/*
 * Keeps a pump form and a pump list in step. The list comes from the stored pump configuration,
 * and the form holds a site, a pump number and the tank each of eight hoses draws from. sOPMode
 * decides whether Save inserts or updates: fillPumpData switches it to Update when a row is
 * picked, and ResetControls switches it back to Insert and rebuilds the site, pump number and tank
 * lists. GetSiteId, BindPumpId, BindHoseTanks and fillPumpData set the selection backing fields
 * directly, so filling the form is not counted as an edit; only the selection setters call
 * MarkChanged. Static flags record unsaved edits and failed validation, and the view supplies the
 * ValidateView and Focus callbacks that Save and Delete call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using PhoenixSQL.Properties;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model for the Pumps tab of the Sites module. It lists the pumps of all sites, fills the
    /// form from the selected row (site, pump number and the tank each of the eight hoses draws
    /// from) and switches between Insert and Update modes for saving, as the Tanks tab does.
    /// </summary>
    class pumpsDetailsViewModelcs : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Empty until the constructor finishes, which GetPumpInfo uses to build the search types
        /// only once. After that it is "Insert" or "Update".
        /// </summary>
        string sOPMode = string.Empty;
        public delegate bool dlgFocus();
        public delegate bool dlgValidateView();
        /// <summary>
        /// Supplied by the view. SavePumpExecuted calls ValidateView before its own checks, and
        /// both Save and Delete call Focus without a null check, so both must be assigned before
        /// either command runs.
        /// </summary>
        public dlgValidateView ValidateView;
        public dlgFocus Focus;

        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();

        #region Public static variables
        /// <summary>
        /// Static, so every instance of this view model shares these flags.
        /// </summary>
        public static string sErrorFromValidation = string.Empty;
        public static bool isInitilizePumpsViewModel = false;
        /// <summary>
        /// Becomes false on any edit through a selection setter. Becomes true again after a load,
        /// save, delete, search change or New.
        /// </summary>
        public static bool isPumpsDetailsSaved = true;
        /// <summary>
        /// True when the view's validation or the site and pump check fails; false after a save
        /// attempt goes through.
        /// </summary>
        public static bool isPumpsValidationsFailed = false;
        #endregion

        /// <summary>
        /// The form model holds the row timestamp, the Save/New caption and the site-enabled flag.
        /// </summary>
        PumpDetailsModel pump_Data;
        PumpDetailsModel SelectedPump_Data;
        PumpDetailsModel SelectedPump_SiteID;
        PumpDetailsModel SelectedPump_PumpID;
        PumpDetailsModel SelectedPump_SearchType;
        /// <summary>
        /// One slot per hose, with index 0 for hose 1. Each slot holds an item from pump_Tanks.
        /// </summary>
        PumpDetailsModel[] SelectedPump_Hoses = new PumpDetailsModel[8];

        List<PumpDetailsModel> pump_SiteID;
        List<PumpDetailsModel> pump_PumpID;
        List<PumpDetailsModel> pump_Tanks;
        List<PumpDetailsModel> pump_searchType;
        List<PumpDetailsModel> pumpdatacollection;
        /// <summary>
        /// The full list from the last GetPumpInfo. Every filter starts from it, so narrowing the
        /// search never loses rows.
        /// </summary>
        List<PumpDetailsModel> temppumpdatacollection;
        string pump_Search;
        /// <summary>
        /// Scratch result of the FindIndex lookups, reused by several methods.
        /// </summary>
        int index;

        PageNamesModel Page_Data;
        private DelegateCommand savePumpCommand;
        private DelegateCommand deletePumpCommand;
        private DelegateCommand newCommand;
        #endregion

        #region Constructor
        public pumpsDetailsViewModelcs()
        {
            // Page_Data and pump_Data must exist before the loads. GetPumpInfo reads page names
            // from Page_Data, and choosing the first search type there ends in ResetControls,
            // which writes to pump_Data.
            try
            {
                pump_Data = new PumpDetailsModel();
                Page_Data = new PageNamesModel();

                GetSiteId();
                BindPumpId(null, "");
                BindHoseTanks(null);
                GetPumpInfo();

                PumpDetailsModel.ISSiteEnable = true;
                PumpDetailsModel.NewContent = Resources.Save;
                sOPMode = "Insert";
                // Set last, so the first MarkChanged call after construction only clears this
                // flag.
                isInitilizePumpsViewModel = true;
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "pumpsDetailsViewModelcs", "pumpsDetailsViewModelcs()", 8); }
        }
        #endregion

        #region Commands
        public ICommand SavePumpCommand
        {
            get
            {
                // Each command is created on its first read and reused after that.
                if (savePumpCommand == null)
                { savePumpCommand = new DelegateCommand(SavePumpExecuted); }
                return savePumpCommand;
            }
        }

        public ICommand DeletePumpCommand
        {
            get
            {
                if (deletePumpCommand == null)
                { deletePumpCommand = new DelegateCommand(DeletePumpExecuted); }
                return deletePumpCommand;
            }
        }

        public ICommand NewCommand
        {
            get
            {
                if (newCommand == null)
                { newCommand = new DelegateCommand(NewCommandExecuted); }
                return newCommand;
            }
        }
        #endregion

        #region Properties
        public PageNamesModel PageNamesModel
        {
            get { return Page_Data; }
            set
            {
                Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
            }
        }

        public PumpDetailsModel PumpDetailsModel
        {
            get { return pump_Data; }
            set
            {
                pump_Data = value;
                InvokePropertyChanged("PumpDetailsModel");
            }
        }

        public List<PumpDetailsModel> PumpDataCollection
        {
            get { return pumpdatacollection; }
            set
            {
                pumpdatacollection = value;
                InvokePropertyChanged("PumpDataCollection");
            }
        }

        public List<PumpDetailsModel> PumpSiteID
        {
            get { return pump_SiteID; }
        }

        public List<PumpDetailsModel> PumpID
        {
            get { return pump_PumpID; }
        }

        /// <summary>
        /// The tanks of the chosen site, offered to each of the eight hoses.
        /// </summary>
        public List<PumpDetailsModel> PumpTanks
        {
            get { return pump_Tanks; }
        }

        public List<PumpDetailsModel> PumpSearchType
        {
            get { return pump_searchType; }
        }

        /// <summary>
        /// Selecting a row loads that pump into the form; null (a new pump) loads nothing.
        /// </summary>
        public PumpDetailsModel SelectedPumpDataCollection
        {
            get { return SelectedPump_Data; }
            set
            {
                try
                {
                    SelectedPump_Data = value;
                    InvokePropertyChanged("SelectedPumpDataCollection");
                    if (SelectedPump_Data != null)
                    {
                        // Loads by the row's site and pump number, so the form shows the stored
                        // record rather than the list's copy.
                        fillPumpData(SelectedPump_Data.ListSiteId, SelectedPump_Data.ListPumpID);
                    }
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "pumpsDetailsViewModelcs", "SelectedPumpDataCollection", 8); }
            }
        }

        /// <summary>
        /// A site chosen while a new pump is entered offers its free pump numbers and its tanks.
        /// </summary>
        public PumpDetailsModel SelectedPumpSiteID
        {
            get { return SelectedPump_SiteID; }
            set
            {
                try
                {
                    SelectedPump_SiteID = value;
                    // In Update mode the lists are not rebuilt; fillPumpData has turned the site
                    // off through ISSiteEnable.
                    if (SelectedPump_SiteID != null && sOPMode == "Insert")
                    {
                        // Choosing the placeholder "0" offers all pump numbers 1 to 32 and only
                        // the placeholder tank.
                        BindPumpId(SelectedPump_SiteID.PmpSiteID_ID, "");
                        BindHoseTanks(SelectedPump_SiteID.PmpSiteID_ID);
                    }
                    MarkChanged();
                    InvokePropertyChanged("SelectedPumpSiteID");
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "pumpsDetailsViewModelcs", "SelectedPumpSiteID", 8); }
            }
        }

        public PumpDetailsModel SelectedPumpID
        {
            get { return SelectedPump_PumpID; }
            set
            {
                SelectedPump_PumpID = value;
                MarkChanged();
                InvokePropertyChanged("SelectedPumpID");
            }
        }

        /// <summary>
        /// Each hose property maps to one array slot through SetHose; for example, SelectedHose3
        /// uses index 2.
        /// </summary>
        public PumpDetailsModel SelectedHose1 { get { return SelectedPump_Hoses[0]; } set { SetHose(0, value); } }
        public PumpDetailsModel SelectedHose2 { get { return SelectedPump_Hoses[1]; } set { SetHose(1, value); } }
        public PumpDetailsModel SelectedHose3 { get { return SelectedPump_Hoses[2]; } set { SetHose(2, value); } }
        public PumpDetailsModel SelectedHose4 { get { return SelectedPump_Hoses[3]; } set { SetHose(3, value); } }
        public PumpDetailsModel SelectedHose5 { get { return SelectedPump_Hoses[4]; } set { SetHose(4, value); } }
        public PumpDetailsModel SelectedHose6 { get { return SelectedPump_Hoses[5]; } set { SetHose(5, value); } }
        public PumpDetailsModel SelectedHose7 { get { return SelectedPump_Hoses[6]; } set { SetHose(6, value); } }
        public PumpDetailsModel SelectedHose8 { get { return SelectedPump_Hoses[7]; } set { SetHose(7, value); } }

        public PumpDetailsModel SelectedSearchType
        {
            get { return SelectedPump_SearchType; }
            set
            {
                SelectedPump_SearchType = value;
                // A new search type filters again from an empty text and clears the form.
                SearchFilter = "";
                InvokePropertyChanged("SelectedSearchType");
            }
        }

        public string SearchFilter
        {
            get { return pump_Search; }
            set
            {
                try
                {
                    pump_Search = value;
                    // Any change to the search text refilters and then clears the form back to
                    // Insert. Unsaved edits are dropped and the flag is set to saved.
                    filterpumpdetails(pump_Search);
                    InvokePropertyChanged("SearchFilter");
                    InvokePropertyChanged("PumpDataCollection");
                    ResetControls();
                    isPumpsDetailsSaved = true;
                }
                catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "pumpsDetailsViewModelcs", "SearchFilter", 8); }
            }
        }
        #endregion

        #region Methods
        private void SetHose(int iHose, PumpDetailsModel value)
        {
            SelectedPump_Hoses[iHose] = value;
            MarkChanged();
            // For example, iHose 2 raises "SelectedHose3".
            InvokePropertyChanged("SelectedHose" + (iHose + 1));
        }

        /// <summary>
        /// An edit while a stored pump is shown turns the New caption back into Save; the first
        /// change after the view model is built only clears the initialising flag.
        /// </summary>
        private void MarkChanged()
        {
            if (PumpDetailsModel == null)
            {
                return;
            }
            // For example, after fillPumpData the caption reads New and the flag is false, so the
            // first hose change sets the caption to Save and the next click saves.
            if ((PumpDetailsModel.NewContent != Resources.Save) && (!isInitilizePumpsViewModel))
            {
                PumpDetailsModel.NewContent = Resources.Save;
            }
            else
            {
                isInitilizePumpsViewModel = false;
            }
            // Every edit marks the form unsaved, including the first one after construction.
            isPumpsDetailsSaved = false;
        }

        private void GetSiteId()
        {
            List<DataRow> SiteId = new List<DataRow>();
            pump_SiteID = new List<PumpDetailsModel>();
            PhoenixNextGen.PhoenixCore.Pumps objPumps = new PhoenixNextGen.PhoenixCore.Pumps();
            // If several tables come back, only the rows of the last one are kept.
            foreach (DataTable dt in objPumps.GetSiteIdForPumps("1").Tables)
            {
                SiteId = dt.AsEnumerable().ToList();
            }
            // The placeholder's ID "0" is rejected by Save.
            pump_SiteID.Add(new PumpDetailsModel { PmpSiteID = "<--Select-->", PmpSiteID_ID = "0" });
            foreach (DataRow drSite in SiteId)
            {
                pump_SiteID.Add(new PumpDetailsModel { PmpSiteID = drSite["ShortName"].ToString(), PmpSiteID_ID = drSite["SiteId"].ToString() });
            }
            // Sets the field directly, so MarkChanged does not run and pump numbers and tanks are
            // not rebuilt.
            SelectedPump_SiteID = pump_SiteID.FirstOrDefault();
            InvokePropertyChanged("PumpSiteID");
            InvokePropertyChanged("SelectedPumpSiteID");
        }

        /// <summary>
        /// Pump numbers 1 to 32 that the site does not use yet, plus sPumpId, the number of the
        /// pump being edited.
        /// </summary>
        private void BindPumpId(string sSiteId, string sPumpId)
        {
            DataTable dtUsed = null;
            if (sSiteId != null && sSiteId != "0")
            {
                dtUsed = new PhoenixNextGen.PhoenixCore.Pumps().GetSitePumps(sSiteId).Tables[0];
            }
            pump_PumpID = new List<PumpDetailsModel>();
            pump_PumpID.Add(new PumpDetailsModel { PmpPumpID = "<--Select-->", PmpPumpID_ID = "0" });
            for (int i = 1; i <= 32; i++)
            {
                // Pump numbers are compared as text. For example, if the site uses pumps 1 and 3
                // and pump 3 is being edited, the list is the placeholder, 2, 3, then 4 to 32; for
                // a new pump it is 2, then 4 to 32.
                bool bUsed = dtUsed != null && dtUsed.AsEnumerable().Any(r => r["Pump"].ToString() == i.ToString());
                if (!bUsed || i.ToString() == sPumpId)
                {
                    pump_PumpID.Add(new PumpDetailsModel { PmpPumpID = i.ToString(), PmpPumpID_ID = i.ToString() });
                }
            }
            // Always starts on the placeholder; fillPumpData then picks the stored number.
            SelectedPump_PumpID = pump_PumpID.FirstOrDefault();
            InvokePropertyChanged("PumpID");
            InvokePropertyChanged("SelectedPumpID");
        }

        /// <summary>
        /// The tanks of the site for the hose lists; a hose left on the placeholder draws from no
        /// tank.
        /// </summary>
        private void BindHoseTanks(string sSiteId)
        {
            pump_Tanks = new List<PumpDetailsModel>();
            // PmpHose1 is the display text for every hose list. The placeholder's empty tank ID is
            // what PumpValues sends for that hose.
            pump_Tanks.Add(new PumpDetailsModel { PmpHose1 = "<--Select-->", PmpTank_ID = "" });
            if (sSiteId != null && sSiteId != "0")
            {
                foreach (DataRow drTank in new PhoenixNextGen.PhoenixCore.Tanks().GetSitetanks(sSiteId).Tables[0].Rows)
                {
                    // The tank ID is both shown and stored.
                    pump_Tanks.Add(new PumpDetailsModel { PmpHose1 = drTank["TankID"].ToString(), PmpTank_ID = drTank["TankID"].ToString() });
                }
            }
            for (int i = 0; i < 8; i++)
            {
                // All eight hoses go back to the placeholder, so changing site never keeps a tank
                // from another site.
                SelectedPump_Hoses[i] = pump_Tanks[0];
                InvokePropertyChanged("SelectedHose" + (i + 1));
            }
            InvokePropertyChanged("PumpTanks");
        }

        public void GetPumpInfo()
        {
            List<DataRow> pumpinfoList = new List<DataRow>();
            PhoenixNextGen.PhoenixCore.Pumps objPumps = new PhoenixNextGen.PhoenixCore.Pumps();
            // If several tables come back, only the last one's rows are used.
            foreach (DataTable dt in objPumps.GetPumpConfiguration().Tables)
            {
                pumpinfoList = dt.AsEnumerable().ToList();
            }
            pumpdatacollection = new List<PumpDetailsModel>();
            foreach (DataRow drPump in pumpinfoList)
            {
                pumpdatacollection.Add(new PumpDetailsModel
                {
                    ListSno = drPump["SiteId"].ToString() + "/" + drPump["Pump"].ToString(),
                    ListSiteId = drPump["SiteId"].ToString(),
                    ListPumpID = drPump["Pump"].ToString(),
                    ListHose1 = drPump["Hose1"].ToString(),
                    ListHose2 = drPump["Hose2"].ToString(),
                    ListHose3 = drPump["Hose3"].ToString(),
                    ListHose4 = drPump["Hose4"].ToString(),
                    ListHose5 = drPump["Hose5"].ToString(),
                    ListHose6 = drPump["Hose6"].ToString(),
                    ListHose7 = drPump["Hose7"].ToString(),
                    ListHose8 = drPump["Hose8"].ToString()
                });
            }
            // For example, 4 pumps give NoofRecords followed by "4". The same text is copied to
            // Publicvalues.PumpRecordCount.
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + pumpdatacollection.Count.ToString();
            Publicvalues.PumpRecordCount = objTotalNoOfRecordCount.statusMsg;
            objTotalNoOfRecordCount.PageName = PageNamesModel.Pumps;
            // Keeps the same list, not a copy. The filter assigns new lists to pumpdatacollection,
            // so this one keeps every row.
            temppumpdatacollection = pumpdatacollection;

            // The search types are built once, on the first load from the constructor.
            if (sOPMode != "Update" && sOPMode != "Insert")
            {
                pump_searchType = new List<PumpDetailsModel>();
                pump_searchType.Add(new PumpDetailsModel { SearchType = Resources.ATGTranSiteID });
                pump_searchType.Add(new PumpDetailsModel { SearchType = Resources.SitePumpNo });
                InvokePropertyChanged("PumpSearchType");
                SelectedSearchType = pump_searchType.FirstOrDefault();
            }
        }

        private void filterpumpdetails(string fstring)
        {
            List<PumpDetailsModel> pEnts = new List<PumpDetailsModel>();
            // With no list or no search type, the shown list is left unchanged, but the count
            // below reports 0.
            if (temppumpdatacollection != null && SelectedSearchType != null)
            {
                // Site search ignores case; pump number search compares the text as typed. Both
                // match a prefix, so "1" finds pumps 1 and 10 to 19, and empty text matches every
                // row.
                if (SelectedSearchType.SearchType == Resources.ATGTranSiteID)
                    pEnts = temppumpdatacollection.Where(f => f.ListSiteId.ToUpper().StartsWith(fstring.ToUpper())).ToList();
                else if (SelectedSearchType.SearchType == Resources.SitePumpNo)
                    pEnts = temppumpdatacollection.Where(f => f.ListPumpID.StartsWith(fstring)).ToList();
                pumpdatacollection = pEnts;
            }
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + pEnts.Count;
            Publicvalues.PumpRecordCount = objTotalNoOfRecordCount.statusMsg;
        }

        /// <summary>
        /// Loads one stored pump into the form; the site then stays fixed until a new pump is
        /// entered.
        /// </summary>
        public void fillPumpData(string sSiteId, string sPumpId)
        {
            DataSet dsPump = new PhoenixNextGen.PhoenixCore.Pumps().GetSitePumpDetails(sSiteId, sPumpId);
            // When no row comes back, the form is cleared for a new pump.
            if (dsPump.Tables.Count == 0 || dsPump.Tables[0].Rows.Count == 0)
            {
                ResetControls();
                return;
            }
            DataRow drPump = dsPump.Tables[0].Rows[0];
            sOPMode = "Update";

            // Each lookup falls back to the placeholder at index 0 when the stored value is not in
            // the list.
            index = pump_SiteID.FindIndex(r => r.PmpSiteID_ID.Equals(drPump["SiteId"].ToString()));
            SelectedPump_SiteID = index >= 0 ? pump_SiteID[index] : pump_SiteID[0];
            InvokePropertyChanged("SelectedPumpSiteID");

            // Passes the pump's own number so it stays on offer, even though the site already uses
            // it.
            BindPumpId(sSiteId, drPump["Pump"].ToString());
            index = pump_PumpID.FindIndex(r => r.PmpPumpID_ID.Equals(drPump["Pump"].ToString()));
            SelectedPump_PumpID = index >= 0 ? pump_PumpID[index] : pump_PumpID[0];
            InvokePropertyChanged("SelectedPumpID");

            BindHoseTanks(sSiteId);
            for (int i = 0; i < 8; i++)
            {
                // Columns Hose1 to Hose8 are matched by tank ID. An empty value matches the
                // placeholder, and a tank not at the site also falls back to it.
                index = pump_Tanks.FindIndex(r => r.PmpTank_ID.Equals(drPump["Hose" + (i + 1)].ToString()));
                SelectedPump_Hoses[i] = index >= 0 ? pump_Tanks[index] : pump_Tanks[0];
                InvokePropertyChanged("SelectedHose" + (i + 1));
            }
            // Kept so that UpdateSitePumps can have the store check whether the row has changed
            // since it was read.
            PumpDetailsModel.PumpTimeStamp = drPump["TimeStamp"].ToString();
            PumpDetailsModel.ISSiteEnable = false;
            // While the caption reads New, the next Save click starts a new pump instead.
            PumpDetailsModel.NewContent = Resources.New;
            // A freshly loaded pump counts as saved.
            isPumpsDetailsSaved = true;
        }

        /// <summary>
        /// Clears the form for a new pump. The row is set to null last, so nothing is reloaded.
        /// </summary>
        private void ResetControls()
        {
            // Back to Insert, so choosing a site rebuilds the pump numbers and tanks again.
            sOPMode = "Insert";
            PumpDetailsModel.ISSiteEnable = true;
            GetSiteId();
            BindPumpId(null, "");
            BindHoseTanks(null);
            SelectedPump_Data = null;
            // The notification lets the list show no selected row.
            InvokePropertyChanged("SelectedPumpDataCollection");
        }

        private void NewCommandExecuted()
        {
            try
            {
                if (sOPMode == "Update" && SelectedPumpDataCollection != null)
                {
                    // Selecting the same row again reloads the stored values.
                    fillPumpData(SelectedPumpDataCollection.ListSiteId, SelectedPumpDataCollection.ListPumpID);
                }
                else
                {
                    // In Insert mode, or with no row picked, New gives an empty form.
                    ResetControls();
                }
                // Either way, pending edits are discarded.
                isPumpsDetailsSaved = true;
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "pumpsDetailsViewModelcs", "NewCommandExecuted()", 8); }
        }

        /// <summary>
        /// The site, the pump number and the tank of each hose, then the user name.
        /// </summary>
        private string[] PumpValues()
        {
            // Slot 0 is the site, 1 the pump number, 2 to 9 hoses 1 to 8, and 10 the user name.
            string[] pumpValues = new string[11];
            pumpValues[0] = SelectedPumpSiteID.PmpSiteID_ID;
            pumpValues[1] = SelectedPumpID.PmpPumpID_ID;
            for (int i = 0; i < 8; i++)
            {
                // A null hose sends "", the same as the placeholder.
                pumpValues[2 + i] = SelectedPump_Hoses[i] == null ? "" : SelectedPump_Hoses[i].PmpTank_ID;
            }
            pumpValues[10] = "sysadmin";
            return pumpValues;
        }

        public void SavePumpExecuted()
        {
            try
            {
                // A New caption means a stored pump is shown unchanged. The click then clears the
                // form for a new pump and saves nothing.
                if (PumpDetailsModel.NewContent == Resources.New)
                {
                    ResetControls();
                }
                else if (ValidateView.Invoke())
                {
                    // Rejects the placeholder site "0". Returning here also skips the saved flag
                    // and Focus, so the form stays marked unsaved.
                    if ((SelectedPumpSiteID == null) || (SelectedPumpSiteID.PmpSiteID_ID == "0"))
                    {
                        isPumpsValidationsFailed = true;
                        MessageBox.Show(Resources.TankSelectSiteId, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    if ((SelectedPumpID == null) || (SelectedPumpID.PmpPumpID_ID == "0"))
                    {
                        isPumpsValidationsFailed = true;
                        MessageBox.Show(Resources.SitePumpNo, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    // Insert adds a new pump. Update writes to the row that was picked in the
                    // list.
                    if (sOPMode == "Insert")
                    {
                        InsertSitePumps();
                    }
                    else
                    {
                        UpdateSitePumps();
                    }
                    isPumpsValidationsFailed = false;
                }
                else
                {
                    isPumpsValidationsFailed = true;
                }
                // Reached after a save attempt or a failed view validation, but not after a failed
                // site or pump check.
                isPumpsDetailsSaved = true;
                Focus.Invoke();
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "pumpsDetailsViewModelcs", "SavePumpExecuted()", 8); }
        }

        private void InsertSitePumps()
        {
            // PumpValues supplies the site, pump, hose tanks and user in its fixed order.
            int state = new PhoenixNextGen.PhoenixCore.Pumps().InsertSitePumps(PumpValues());
            // -1 is an existing pump; any other result counts as saved.
            if (state == -1)
            {
                MessageBox.Show(Resources.SitePumpNo + " exists.", Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // Any state other than -1 is reported as saved.
            MessageBox.Show(Resources.SavedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            GetPumpInfo();
            InvokePropertyChanged("PumpDataCollection");
            // Goes through the setter, which refilters from empty text and clears the form to
            // Insert for the next pump. On -1 above, the form is kept so another number can be
            // chosen.
            SearchFilter = "";
        }

        private void UpdateSitePumps()
        {
            string status = string.Empty;
            // The old pump number comes from the list row, while PumpValues carries the form's
            // number, so the number itself can change. The timestamp lets the store notice a
            // change made since the read.
            DataSet dsPump = new PhoenixNextGen.PhoenixCore.Pumps().UpdateSitePumps(PumpValues(), SelectedPumpDataCollection.ListPumpID, PumpDetailsModel.PumpTimeStamp);
            if (dsPump.Tables.Count > 0 && dsPump.Tables[0].Rows.Count > 0)
            {
                // "909": changed by another user since it was read; "908": deleted meanwhile.
                // Anything else is the new row version.
                if (dsPump.Tables[0].Rows[0][0].ToString() == "909")
                    status = Resources.SiteDataReview;
                else if (dsPump.Tables[0].Rows[0][0].ToString() == "908")
                    status = Resources.CurrDeleteRecord;
                else
                    PumpDetailsModel.PumpTimeStamp = dsPump.Tables[0].Rows[0][0].ToString();
            }
            // If no rows come back, the update is reported as done.
            if (status == string.Empty)
                status = Resources.UpdatedRecord;
            MessageBox.Show(status, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // Taken before the reload, to find the same pump in the rebuilt list.
            string sSiteId = SelectedPumpSiteID.PmpSiteID_ID;
            string sPumpId = SelectedPumpID.PmpPumpID_ID;
            GetPumpInfo();
            // Calls the filter directly rather than the setter, so the current text is kept and
            // the form is not reset. A null text counts as "".
            filterpumpdetails(SearchFilter ?? "");
            InvokePropertyChanged("PumpDataCollection");
            index = pumpdatacollection.FindIndex(r => r.ListSiteId == sSiteId && r.ListPumpID == sPumpId);
            if (index >= 0)
            {
                // Goes through the setter, which reloads the pump with its new timestamp and the
                // New caption. If the pump is filtered out or gone, the form stays as it is.
                SelectedPumpDataCollection = pumpdatacollection[index];
            }
            isPumpsDetailsSaved = true;
        }

        public void DeletePumpExecuted()
        {
            try
            {
                // With no row picked, the user is warned and Focus is not called.
                if (SelectedPumpDataCollection == null)
                {
                    MessageBox.Show(Resources.SelectOneRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                if (MessageBox.Show(Resources.DeleteRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Deletes by the picked row's site and pump number.
                    new PhoenixNextGen.PhoenixCore.Pumps().DeleteSitePumps(SelectedPumpDataCollection.ListSiteId, "sysadmin", SelectedPumpDataCollection.ListPumpID);
                    ResetControls();
                    // ResetControls does not touch the caption, so it is set to Save here.
                    PumpDetailsModel.NewContent = Resources.Save;
                    MessageBox.Show(Resources.DeletedRecord, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    GetPumpInfo();
                    InvokePropertyChanged("PumpDataCollection");
                    // Refilters from empty text, which clears the form again.
                    SearchFilter = "";
                }
                // Runs after a Yes or a No.
                isPumpsDetailsSaved = true;
                Focus.Invoke();
            }
            catch (Exception ex) { ExceptionLogging.SaveExceptionToLogXML(ex, "pumpsDetailsViewModelcs", "DeletePumpExecuted()", 8); }
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(string propertyName)
        {
            // The event is raised only when something has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
