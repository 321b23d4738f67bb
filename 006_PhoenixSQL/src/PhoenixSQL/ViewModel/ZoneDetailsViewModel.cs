/*
 * Drives a WPF screen for maintaining fuel or price zones, depending on `Publicvalues.ZoneType`,
 * with a zone list on one side and site checkboxes on the other. Loading fills the first page of
 * zones and the full site list from the `Site` and `Admin` data classes. Choosing a zone pulls its
 * assigned sites and timestamp into the shared `ZoneDetailsModel`. The save, new and delete
 * commands write back through those classes and then reload. The string `sMode` ("Add" or "Edit"),
 * the `fload` guard and the string `siteID` are shared between the property setters and the
 * helpers, so the order in which the setters fire decides which checkboxes survive. The static
 * flags report unsaved or invalid state to other code.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows;
using System.Data;

namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// One instance serves one zone screen. Every setter that changes state raises PropertyChanged,
    /// so the bound view refreshes after each step.
    /// </summary>
    class zoneDetailsViewModel : INotifyPropertyChanged
    {
        //Variables
        TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        /// <summary>
        /// Shared editing model: holds the zone name and timestamp being edited, the Save/New
        /// caption of the main button, and the grid and no-records visibility flags.
        /// </summary>
        private ZoneDetailsModel Zone_Data;
        private PageNamesModel Page_Data;
        private ZoneDetailsModel selectedZone_Data;
        private ZoneDetailsModel selectedsite_Data;
        /// <summary>
        /// Current search mode, either zone ID or zone name, chosen from `zone_searchType`.
        /// </summary>
        private ZoneDetailsModel SelectedZone_SearchType;
        private List<ZoneDetailsModel> zone_searchType;
        /// <summary>
        /// Points at the same list instance as `sitedatacollection` after `loadSites`; it is not a
        /// separate copy.
        /// </summary>
        private List<ZoneDetailsModel> tempsitedatacollection;
        private List<ZoneDetailsModel> sitedatacollection;
        /// <summary>
        /// Unfiltered zone list used as the source for searching; after `loadZones` it references
        /// the same list as `zonedatacollection`, until `FilterZoneDetails` replaces
        /// `zonedatacollection` with a filtered list.
        /// </summary>
        private List<ZoneDetailsModel> tempzonedatacollection;
        private List<ZoneDetailsModel> zonedatacollection;
        private DelegateCommand saveZoneCommand;
        private DelegateCommand deleteZoneCommand;
        private DelegateCommand newCommand;
        /// <summary>
        /// Data access used for site lists and for saving zones; `fillzoneData` declares its own
        /// local `Admin` with the same name.
        /// </summary>
        Admin objSite = new Admin();
        /// <summary>
        /// Backing value of the "select all sites" checkbox.
        /// </summary>
        private bool isAllSiteSelected;
        /// <summary>
        /// Guard read by the `IsAllSiteSelected` setter: clearing select-all deselects every site
        /// only while this is true. It is set false before clearing select-all whenever individual
        /// checks must be kept.
        /// </summary>
        private bool fload;
        string headerContent = string.Empty;
        /// <summary>
        /// "Add" when the form is creating a zone and "Edit" after one was loaded. It starts empty,
        /// which `loadZones` uses to build the search-type list only on the first load.
        /// </summary>
        string sMode = string.Empty;
        //Pagination
        int currentPageIndex = 0;
        /// <summary>
        /// Only `pageSize` and `totalResults` are written here; `currentPageIndex` stays 0, so just
        /// the first page of zones is requested.
        /// </summary>
        int noOfpages;
        int pageSize;
        int totalResults;
        /// <summary>
        /// Comma-separated site IDs, rebuilt from the checked sites. Several setters reset it to
        /// empty.
        /// </summary>
        string siteID;
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();


        #region forCheckingUnSavedChanges
        /// <summary>
        /// Static, so all instances share it; set true once a constructor finishes loading.
        /// </summary>
        public static bool isInitilizeZoneDetailsViewModel = false;
        /// <summary>
        /// Static flag that becomes false when a site checkbox changes or a save fails, and true
        /// after a save, reset, delete or reload.
        /// </summary>
        public static bool isZoneDetailsSaved = true;
        /// <summary>
        /// Static flag that is true when the last save attempt stopped on validation, a missing
        /// site or a server return code.
        /// </summary>
        public static bool isZoneDetailsValidationsFailed = false;
        #endregion

        #region forFocus
        /// <summary>
        /// The view assigns `ValidateView` and `Focus`. Both are invoked without a null check, so
        /// commands called before they are set throw, and the surrounding catch logs the exception.
        /// </summary>
        public delegate bool dlgValidateView();
        public dlgValidateView ValidateView;
        public delegate bool dlgFocus();
        public dlgFocus Focus;
        #endregion

        //Constructor
        public zoneDetailsViewModel()
        {
            // Order matters: `loadZones` runs while `sMode` is still empty, so it builds the
            // search types and selects the first one. That selection triggers the empty search and
            // `ResetControls`, after which `loadSites` rebuilds the site list.
            try
            {
                ZoneDetailsModel = new ZoneDetailsModel();
                PageNamesModel = new PageNamesModel();
                loadZones();
                loadSites();
                tempzonedatacollection = new List<ZoneDetailsModel>();
                // The list created on the previous line is replaced at once; the temp list ends up
                // as the same instance as the displayed zone list.
                tempzonedatacollection = zonedatacollection;
                ZoneDetailsModel.NewContent = Properties.Resources.Save;
                sMode = "Add";
                isInitilizeZoneDetailsViewModel = true;
            }
            catch (Exception ex)
            {
                // Any load failure is only logged, so the view can open with empty or partly
                // loaded lists.
                ExceptionLogging.SaveExceptionToLogXML(ex, "zoneDetailsViewModel", "zoneDetailsViewModel()", 14);
            }
        }
        //end

        //Properties

        public PageNamesModel PageNamesModel
        {
            get { return Page_Data; }
            set
            {
                Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
            }
        }

        public string HeaderContent
        {
            get { return headerContent; }
            set
            {
                headerContent = value;
                InvokePropertyChanged("HeaderContent");
            }
        }
        string site_Search;
        /// <summary>
        /// Each keystroke refilters the zones and calls `ResetControls`, so the edit form is
        /// cleared and the search discards unsaved edits, while the form is marked as saved.
        /// </summary>
        public string SearchFilter
        {
            get { return site_Search; }
            set
            {
                try
                {
                    site_Search = value;
                    // Filtering reads `SelectedSearchType`; when no search type has been chosen,
                    // this throws and the catch below logs it.
                    FilterZoneDetails(site_Search);
                    InvokePropertyChanged("SearchFilter");
                    InvokePropertyChanged("ZoneDataCollection");
                    ResetControls();
                    isZoneDetailsSaved = true;
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "zoneDetailsViewModel", "SearchFilter", 14);
                }
            }
        }

        /// <summary>
        /// Setting true checks every site. Setting false unchecks every site only when `fload` is
        /// true. Either way the button caption goes back to Save, the form is marked unsaved, and
        /// `siteID` is cleared.
        /// </summary>
        public bool IsAllSiteSelected
        {
            get { return isAllSiteSelected; }
            set
            {
                try
                {
                    isAllSiteSelected = value;
                    siteID = string.Empty;
                    if (isAllSiteSelected)
                    {
                        // Enumerates `SiteDataCollection` directly, so a null list throws before
                        // the change is announced; the catch logs it.
                        foreach (ZoneDetailsModel obj in SiteDataCollection)
                        {
                            obj.IsSiteSelected = true;
                        }
                        // After a select-all, `fload` stays true, so a later clear of select-all
                        // will uncheck every site.
                        fload = true;

                    }
                    else if (fload)
                    {
                        foreach (ZoneDetailsModel obj in SiteDataCollection)
                        {
                            obj.IsSiteSelected = false;
                        }
                    }
                    // Any checkbox change turns the caption back to Save, so the main button saves
                    // rather than starting a new zone.
                    if (ZoneDetailsModel.NewContent != Properties.Resources.Save)
                    {
                        ZoneDetailsModel.NewContent = Properties.Resources.Save;
                    }
                    isZoneDetailsSaved = false;
                    InvokePropertyChanged("IsAllSiteSelected");
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "zoneDetailsViewModel", "IsAllSiteSelected", 14);
                }
            }
        }
        public List<ZoneDetailsModel> ZoneDataCollection
        {
            get { return zonedatacollection; }
            set
            {
                zonedatacollection = value;
                InvokePropertyChanged("ZoneDataCollection");
            }
        }
        public List<ZoneDetailsModel> TempZoneDataCollection
        {
            get { return tempzonedatacollection; }
            set
            {
                tempzonedatacollection = value;
                InvokePropertyChanged("TempZoneDataCollection");
            }
        }
        public List<ZoneDetailsModel> SiteDataCollection
        {
            get { return sitedatacollection; }
            set
            {
                sitedatacollection = value;
                InvokePropertyChanged("SiteDataCollection");
            }
        }
        public List<ZoneDetailsModel> TempSiteDataCollection
        {
            get { return tempsitedatacollection; }
            set
            {
                tempsitedatacollection = value;
                InvokePropertyChanged("TempSiteDataCollection");
            }
        }
        public List<ZoneDetailsModel> ZoneSearchType
        {
            get { return zone_searchType; }
            set
            {
                zone_searchType = value;
                InvokePropertyChanged("ZoneSearchType");
            }
        }
        /// <summary>
        /// Selecting a zone loads its sites and timestamp through `fillzoneData`. Setting null, as
        /// `ResetControls` does, only announces the change.
        /// </summary>
        public ZoneDetailsModel SelectedZoneDataCollection
        {
            get { return selectedZone_Data; }
            set
            {
                try
                {
                    selectedZone_Data = value;
                    if (selectedZone_Data != null)
                    {
                        fillzoneData(selectedZone_Data.ZoneID);
                    }
                    InvokePropertyChanged("SelectedZoneDataCollection");
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "zoneDetailsViewModel", "SelectedZoneDataCollection", 14);
                }
            }
        }
        /// <summary>
        /// The view sets this on a click in the site list: the clicked site's check is toggled, and
        /// the select-all checkbox is then synced to the number of checked sites.
        /// </summary>
        public ZoneDetailsModel SelectedSiteDataCollection
        {
            get { return selectedsite_Data; }
            set
            {
                try
                {
                    int i = 0;
                    selectedsite_Data = value;
                    if (SelectedSiteDataCollection != null)
                    {
                        if (SelectedSiteDataCollection.IsSiteSelected)
                        {
                            SelectedSiteDataCollection.IsSiteSelected = false;
                        }
                        else
                        {
                            SelectedSiteDataCollection.IsSiteSelected = true;
                        }
                        // Rebuilds the comma-terminated list from scratch; for sites "1", "2" and
                        // "3" with "1" and "3" checked, it becomes "1,3," and `i` is 2.
                        siteID = string.Empty;

                        foreach (ZoneDetailsModel obj in SiteDataCollection)
                        {
                            if (obj.IsSiteSelected)
                            {
                                siteID += obj.ZoneSiteID + ',';
                                i++;
                            }
                        }
                        // With three sites and three checked, select-all is turned on. With fewer,
                        // it is turned off.
                        if (i == SiteDataCollection.Count)
                        {
                            IsAllSiteSelected = true;
                        }
                        else
                        {
                            // `fload` is dropped first so that clearing select-all leaves the
                            // partial checks in place. It is restored so that a later direct
                            // uncheck of select-all clears everything.
                            fload = false;
                            IsAllSiteSelected = false;
                            fload = true;

                            if (i == 0)
                            {
                                siteID = string.Empty;
                            }

                        }

                        if (ZoneDetailsModel.NewContent != Properties.Resources.Save)
                        {
                            ZoneDetailsModel.NewContent = Properties.Resources.Save;
                        }
                        // Marks the form dirty for the unsaved-changes check.
                        isZoneDetailsSaved = false;
                    }
                    InvokePropertyChanged("SelectedSiteDataCollection");
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "zoneDetailsViewModel", "SelectedSiteDataCollection", 14);
                }
            }
        }

        /// <summary>
        /// Changing the search mode clears the search text. Through `SearchFilter`, that refilters
        /// with an empty prefix (matching every zone) and resets the form.
        /// </summary>
        public ZoneDetailsModel SelectedSearchType
        {
            get { return SelectedZone_SearchType; }
            set
            {
                SelectedZone_SearchType = value;
                SearchFilter = "";
                InvokePropertyChanged("SelectedSearchType");
            }
        }

        /// <summary>
        /// Replacing this instance is announced to the view, but the helpers below mutate the
        /// existing instance in place.
        /// </summary>
        public ZoneDetailsModel ZoneDetailsModel
        {
            get { return Zone_Data; }
            set
            {
                Zone_Data = value;
                InvokePropertyChanged("ZoneDetailsModel");
            }
        }
        //End properties

        //Command Executions

        public ICommand SaveZoneCommand
        {
            // Commands are created lazily on first access and reused afterwards; the
            // `DelegateCommand` constructor call passes no can-execute predicate.
            get
            {
                if (saveZoneCommand == null)
                {
                    saveZoneCommand = new DelegateCommand(SaveZoneExecuted);
                }
                return saveZoneCommand;
            }
        }

        public ICommand DeleteZoneCommand
        {
            get
            {
                if (deleteZoneCommand == null)
                {
                    deleteZoneCommand = new DelegateCommand(DeleteZoneExecuted);
                }
                return deleteZoneCommand;
            }
        }

        public ICommand NewCommand
        {
            get
            {
                if (newCommand == null)
                {
                    newCommand = new DelegateCommand(NewCommandExecuted);
                }
                return newCommand;
            }
        }

        /// <summary>
        /// In Add mode this clears the form. In Edit mode it reselects the current zone, which
        /// reruns `fillzoneData` and reloads the zone from the database, discarding changes that
        /// were not saved.
        /// </summary>
        public void NewCommandExecuted()
        {
            try
            {
                if (sMode == "Add")
                {
                    ResetControls();
                }
                else if (sMode == "Edit")
                {
                    if (zonedatacollection != null)
                    {
                        // Looks the zone up by ID rather than reusing the old object, because
                        // `zonedatacollection` may have been rebuilt since the selection.
                        int index = zonedatacollection.FindIndex(r => r.ZoneID.Equals(SelectedZoneDataCollection.ZoneID));
                        if (index >= 0)
                        {
                            SelectedZoneDataCollection = zonedatacollection[index];
                        }
                    }
                }
                isZoneDetailsSaved = true;
                // `Focus` is the view-supplied delegate; if it is unassigned, the call throws and
                // the catch logs it.
                Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "zoneDetailsViewModel", "NewCommandExecuted()", 14);
            }
        }

        //End command


        //Load zones in ListBox
        void loadData()
        {
            // Full refresh after a save or delete. Setting `SearchFilter` refilters and calls
            // `ResetControls`, which already reloads the sites; `loadSites` then runs once more.
            loadZones();
            SearchFilter = "";
            loadSites();
            sMode = "Add";
            ZoneDetailsModel.ZoneName = "";
            InvokePropertyChanged("SiteDataCollection");
        }

        /// <summary>
        /// Fetches page 0 of up to 50 zones sorted by Id ascending, for the fuel or price zone
        /// type. Each row becomes a list entry, and the record-count status text is set from the
        /// list size.
        /// </summary>
        void loadZones()
        {
            string sNameheader = string.Empty;

            zonedatacollection = new List<ZoneDetailsModel>();
            List<DataRow> _daz = new List<DataRow>();
            DataSet ds = new DataSet();
            Site obj = new Site();
            pageSize = 50;
            // A `ZoneType` other than "Fuel" or "Price" leaves `_daz` empty, so the list stays
            // empty and the count reads "0".
            if (Publicvalues.ZoneType == "Fuel")
            {
                sNameheader = Properties.Resources.PFuelZoneID;                
                ds = obj.GetSiteZones(currentPageIndex, pageSize, out totalResults, "Id", "Asc");
                _daz = ds.Tables[0].AsEnumerable().ToList();
            }
            else if (Publicvalues.ZoneType == "Price")
            {
                sNameheader = Properties.Resources.PriceZoneID;                
                ds = obj.GetPriceZones(currentPageIndex, pageSize, out totalResults, "Id", "Asc");
                _daz = ds.Tables[0].AsEnumerable().ToList();
            }
            if (_daz.Count > 0)
            {
                foreach (var x in _daz)
                {
                    // Each row must have "Id" and "ZoneName" columns. The header caption is copied
                    // onto every entry.
                    zonedatacollection.Add(new ZoneDetailsModel { ListHeaderContent = sNameheader, ZoneID = x["Id"].ToString(), ListZoneName = x["ZoneName"].ToString() });
                }
                // The count is the loaded rows only (at most 50), not `totalResults`.
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + zonedatacollection.Count.ToString();
            }
            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
            }
            if (Publicvalues.ZoneType == "Fuel")
            {
                // Fuel and price counts are published to separate shared values so each screen
                // shows its own total.
                objTotalNoOfRecordCount.PageName = PageNamesModel.FuelZones;
                Publicvalues.ZoneRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            else if (Publicvalues.ZoneType == "Price")
            {
                objTotalNoOfRecordCount.PageName = PageNamesModel.PriceZones;
                Publicvalues.PriceZoneRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            tempzonedatacollection = new List<ZoneDetailsModel>();
            // Search filtering reads from this list; since it is the same instance as the
            // displayed list at this point, a fresh load resets the search source.
            tempzonedatacollection = zonedatacollection;
            // True only on the first load from the constructor, because every later path has set
            // `sMode` to "Add" or "Edit" by then.
            if (sMode != "Edit" && sMode != "Add")
            {
                zone_searchType = new List<ZoneDetailsModel>();
                zone_searchType.Add(new ZoneDetailsModel { SearchType = Properties.Resources.PZoneID });
                zone_searchType.Add(new ZoneDetailsModel { SearchType = Properties.Resources.PZoneName });
                // Assigning through the property starts the chain of empty filter, then
                // `ResetControls`, then `loadSites`.
                SelectedSearchType = zone_searchType.FirstOrDefault();
            }
        }

        //Load Sites in Zone
        void loadSites()
        {
            // Builds the checkbox list of all candidate sites, each initially unchecked, from rows
            // with "SiteId" and "Name" columns.
            sitedatacollection = new List<ZoneDetailsModel>();
            List<DataRow> _dat = new List<DataRow>();
            DataSet ds = new DataSet();
            if (Publicvalues.ZoneType == "Fuel")
            {
                HeaderContent = Properties.Resources.tbFuelZones;                
                ds = objSite.GetSiteDataForGroup();               
                _dat = ds.Tables[0].AsEnumerable().ToList();
            }
            else if (Publicvalues.ZoneType == "Price")
            {
                HeaderContent = Properties.Resources.tbPriceZones;                
                // For price zones the "Insert" variant is used here; `fillzoneData` uses "Update"
                // with a zone ID when editing.
                ds = objSite.GetPriceDataForGroup("Insert", "");
                _dat = ds.Tables[0].AsEnumerable().ToList();
            }
            if (_dat.Count > 0)
            {
                foreach (var y in _dat)
                {

                    sitedatacollection.Add(new ZoneDetailsModel
                    {
                        IsSiteSelected = false,
                        ZoneSiteID = y["SiteId"].ToString(),
                        ZoneSiteName = y["Name"].ToString()
                    });
                }
                // Assigned through the property so the view is notified; it points at the same
                // list as `sitedatacollection`.
                TempSiteDataCollection = sitedatacollection;
                ZoneDetailsModel.IsGridVisible = true;
                ZoneDetailsModel.IsNoRecordsVisible = false;
            }
            else
            {
                // With no sites, the grid is hidden and a no-records message shown.
                // `SaveZoneExecuted` reads `IsGridVisible`.
                ZoneDetailsModel.IsGridVisible = false;
                ZoneDetailsModel.IsNoRecordsVisible = true;
            }
        }

        //Fill Zone data based on selected ZoneID
        void fillzoneData(string zoneID)
        {
            // Loads one zone for editing. Table 1, row 0 holds the timestamp, which later goes
            // back with the save. Table 2 lists the assigned site IDs in a "Value" column.
            int siteSelectcount = 0;
            Admin objSite = new Admin();
            siteID = string.Empty;
            // "Add ZoneID" acts as a sentinel for the add row and only clears the form.
            if (zoneID != "Add ZoneID")
            {
                ZoneDetailsModel.IsGridVisible = true;
                ZoneDetailsModel.IsNoRecordsVisible = false;
                // Kept false while the checks are applied, so clearing select-all below does not
                // wipe the checks just set.
                fload = false;
                DataSet ds = new DataSet();
                if (Publicvalues.ZoneType == "Fuel")
                {
                    ds = objSite.GetSiteZoneForGroup(zoneID);
                    // Throws if table 1 has no rows, and the selection setter's catch logs it.
                    ZoneDetailsModel.TimeStamp = ds.Tables[1].Rows[0]["TimeStamp"].ToString();
                }
                else if (Publicvalues.ZoneType == "Price")
                {
                    ds = objSite.GetPriceZoneForGroup(zoneID);
                   
                    ZoneDetailsModel.TimeStamp = ds.Tables[1].Rows[0]["TimeStamp"].ToString();

                    // For price zones the site list itself depends on the zone, so it is rebuilt
                    // with the "Update" variant before the assigned sites are checked.
                    sitedatacollection = new List<ZoneDetailsModel>();
                    List<DataRow> _dat = new List<DataRow>();
                    _dat = objSite.GetPriceDataForGroup("Update", zoneID).Tables[0].AsEnumerable().ToList();
                    if (_dat.Count > 0)
                    {
                        foreach (var y in _dat)
                        {

                            sitedatacollection.Add(new ZoneDetailsModel
                            {
                                IsSiteSelected = false,
                                ZoneSiteID = y["SiteId"].ToString(),
                                ZoneSiteName = y["Name"].ToString()
                            });
                        }

                        InvokePropertyChanged("SiteDataCollection");
                    }

                }
             
                // Reads the field, which the selection setter has just assigned to the non-null
                // selected entry.
                ZoneDetailsModel.ZoneName = selectedZone_Data.ListZoneName;
                if (ds.Tables[2].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[2].Rows.Count; i++)
                    {
                        // Values "3" and "7" produce "3,7,", and the trailing comma is trimmed
                        // next to give "3,7".
                        siteID += ds.Tables[2].Rows[i]["Value"].ToString() + ',';
                    }
                    if (siteID.Length > 0)
                    {
                        siteID = siteID.Substring(0, siteID.Length - 1);
                    }

                    foreach (ZoneDetailsModel obj in SiteDataCollection)
                    {
                        // Matching is on whole split tokens, so "3" matches site "3" but not site
                        // "13". Sites with an empty or null ID are never checked.
                        if (siteID.Split(',').Contains(obj.ZoneSiteID) && obj.ZoneSiteID != null && obj.ZoneSiteID != string.Empty)
                        {
                            obj.IsSiteSelected = true;
                            siteSelectcount++;
                        }
                        else
                        {
                            obj.IsSiteSelected = false;
                        }
                    }
                    // These assignments also reset the caption and the unsaved flag; both are
                    // overwritten just below.
                    if (siteSelectcount == SiteDataCollection.Count)
                    {
                        IsAllSiteSelected = true;
                    }
                    else
                    {
                        IsAllSiteSelected = false;
                    }
                }
                // After loading, the main button reads New, so pressing it without edits starts a
                // new zone instead of saving.
                sMode = "Edit";
                fload = true;
                ZoneDetailsModel.NewContent = Properties.Resources.New;
            }
            else
            {
                ResetControls();
            }
            // A freshly loaded or cleared form counts as saved.
            isZoneDetailsSaved = true;
        }

        //Reset all controls
        void ResetControls()
        {
            // Sets `fload` true so that clearing select-all below unchecks every site, then drops
            // it again once the form is clear.
            sMode = "Add";
            fload = true;
            ZoneDetailsModel.ZoneName = "";
            // Reloads sites from the database, so a price-zone site list narrowed by
            // `fillzoneData` returns to the "Insert" list.
            loadSites();
            InvokePropertyChanged("SiteDataCollection");
            if (SiteDataCollection != null)
            {
                if (ZoneDetailsModel.IsGridVisible)
                {
                    foreach (ZoneDetailsModel obj in SiteDataCollection)
                    {
                        obj.IsSiteSelected = false;
                    }
                    IsAllSiteSelected = false;
                }
            }
            fload = false;
            // Setting null skips `fillzoneData` in the setter.
            SelectedZoneDataCollection = null;
            InvokePropertyChanged("SelectedZoneDataCollection");
        }

        public void SaveZoneExecuted()
        {
            try
            {
                // When the caption reads New, the button starts a blank zone and does not save.
                if (ZoneDetailsModel.NewContent == Properties.Resources.New)
                {
                    sMode = "Add";
                    ResetControls();
                }
                else
                {
                    // `ValidateView` is supplied by the view and checks the input fields; a false
                    // result only sets the failure flag.
                    if (ValidateView())
                    {
                        isZoneDetailsValidationsFailed = false;                        
                        if (sitedatacollection != null && sitedatacollection.Count > 0)
                        {                            
                            // Saving needs at least one checked site, unless the site grid is
                            // hidden.
                            int isSiteChecked = sitedatacollection.FindIndex(r => r.IsSiteSelected.Equals(true));
                            if (isSiteChecked >= 0 || !ZoneDetailsModel.IsGridVisible)
                            {
                                SaveZone();
                            }
                            else
                            {
                                MessageBox.Show(Properties.Resources.SelectSiteID, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                isZoneDetailsValidationsFailed = true;
                                return;
                            }
                        }
                        else
                        {
                            // An empty or null site list stops the save with a warning to
                            // configure sites first.
                            MessageBox.Show(Properties.Resources.ConfigureSite, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                            isZoneDetailsValidationsFailed = true;
                            return;
                        }
                    }
                    else
                    {
                        isZoneDetailsValidationsFailed = true;
                    }
                }
                // Reached after a save attempt or a reset; failures inside `SaveZone` set this
                // back to false before returning.
                isZoneDetailsSaved = true;
                Focus();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "AddBookViewModel", "SaveAddressBookExecuted", 13);
            }
        }
        //Delete Zone data
        private void DeleteZoneExecuted()
        {
            try
            {
                // A zone must be chosen, and the "Add ZoneID" add row cannot be deleted.
                if (SelectedZoneDataCollection == null || SelectedZoneDataCollection.ZoneID == "Add ZoneID")
                {
                    MessageBox.Show(Properties.Resources.SelectZoneID, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    // Case-insensitive name match on the edited name. Combined with the selected
                    // zone's index, this blocks the delete when the typed name belongs to a
                    // different zone found at an index above 0, outside Add mode.
                    int zone = zonedatacollection.FindIndex(r => r.ListZoneName.ToUpperInvariant().Equals(ZoneDetailsModel.ZoneName.ToUpperInvariant()));
                    //Modified for PAD-2424 Zone check box CR SR CR1851(1) Added Zoneid comparision check
                    int iscurrentzone = SelectedZoneDataCollection == null ? -1 : zonedatacollection.FindIndex(r => r.ZoneID.Equals(SelectedZoneDataCollection.ZoneID));
                    if (zonedatacollection.FindIndex(r => r.ListZoneName.ToUpperInvariant().Equals(ZoneDetailsModel.ZoneName.ToUpperInvariant())) > 0 && sMode != "Add" && zone != -1 && zone != iscurrentzone)
                    {
                        MessageBox.Show(Properties.Resources.ZoneExist, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBoxResult rsltMessageBox = MessageBox.Show(Properties.Resources.DeleteRecord, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (rsltMessageBox == MessageBoxResult.Yes)
                        {
                            // Check before Deleting the Fuel Zone with PAD-2035
                            PhoenixNextGen.PhoenixCore.Site objfuelzone = new Site();
                            // The first cell of table 0 holds the number of cards linked to the
                            // zone; any positive number blocks the delete, and the early return
                            // skips the saved flag and `Focus`.
                            DataSet ds = objfuelzone.CheckforFuelZonesCardAssociation(SelectedZoneDataCollection.ZoneID);
                            if (Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0)
                            {
                                MessageBox.Show("Cannot delete the zone : " + SelectedZoneDataCollection.ZoneID + "  since it is associated with the card(s).Remove the association with card(s) and try again!", Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }


                            DeleteZone();
                        }
                        // Reached whether the user answered Yes or No, so cancelling also marks
                        // the form as saved.
                        isZoneDetailsSaved = true;
                        Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "zoneDetailsViewModel", "DeleteZoneExecuted()", 14);
            }
        }

        //Save data
        void SaveZone()
        {
            // Sends the zone name, the checked site IDs, the zone ID ("0" for a new zone) and the
            // timestamp to the fuel or price save method, then branches on the returned string.
            string msg = string.Empty;
            string msgResult = string.Empty;
            string zoneID = string.Empty;
            siteID = string.Empty;
            foreach (ZoneDetailsModel obj in SiteDataCollection)
            {
                if (obj.IsSiteSelected)
                {
                    // Sites "1", "2" and "3" with "1" and "3" checked give "1,3,", trimmed below
                    // to "1,3".
                    siteID += obj.ZoneSiteID + ',';
                }
            }

            string tempsiteID = siteID;
            // Reading the last character needs at least one checked site; with none, `Substring`
            // throws and the exception reaches the catch in `SaveZoneExecuted`.
            string lastChar = tempsiteID.Substring(tempsiteID.Length - 1, 1);

            if (sMode == "Add")
            {
                zoneID = "0";
            }
            else
            {
                // Edit mode needs a selected zone for its ID.
                zoneID = SelectedZoneDataCollection.ZoneID;
            }
            //Modified to Insert if TimeStamp not found
            if (ZoneDetailsModel.TimeStamp == null || ZoneDetailsModel.TimeStamp == string.Empty)
            {
                // A missing timestamp is sent as "0", which the data layer then treats as an
                // insert.
                ZoneDetailsModel.TimeStamp = "0";
            }
            if (lastChar == ",")
            {
                tempsiteID = tempsiteID.Substring(0, tempsiteID.Length - 1);
            }
            if (Publicvalues.ZoneType == "Fuel")
            {
                msg = objSite.CreateNewSiteZone(ZoneDetailsModel.ZoneName, "sysadmin", tempsiteID, zoneID, ZoneDetailsModel.TimeStamp);
            }

            else if (Publicvalues.ZoneType == "Price")
            {
                msg = objSite.CreateNewPriceZone(ZoneDetailsModel.ZoneName, "sysadmin", tempsiteID, zoneID, ZoneDetailsModel.TimeStamp);
            }

            // The returned string is stored as the timestamp whether it is a status code or not.
            ZoneDetailsModel.TimeStamp = msg;
            siteID = tempsiteID;
            // The three codes below each mark the form unsaved and failed and show a message. Two
            // of them reload the lists; the "10001" branch does not.
            if (msg == "9999")
            {
                isZoneDetailsSaved = false;
                isZoneDetailsValidationsFailed = true;
                msgResult = Properties.Resources.ReviewSaveData;

                MessageBox.Show(msgResult, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                loadData();
                return;
            }
            else if (msg == "10001")
            {
                isZoneDetailsSaved = false;
                isZoneDetailsValidationsFailed = true;
                msgResult = Properties.Resources.CurrDeleteRecord;
                MessageBox.Show(msgResult, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            else if (msg == "-555")
            {
                isZoneDetailsSaved = false;
                isZoneDetailsValidationsFailed = true;
                msgResult = Properties.Resources.ZoneExist;
                MessageBox.Show(msgResult, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                loadData();
                return;
            }
            else if (sMode == "Edit")
            {
                msgResult = Properties.Resources.UpdatedRecord;
                MessageBox.Show(msgResult, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                loadZones();
                // Reloading replaces the filtered list, so the current search text is applied
                // again before the index lookup.
                FilterZoneDetails(SearchFilter);                    
                int index = zonedatacollection.FindIndex(r => r.ZoneID.Equals(SelectedZoneDataCollection.ZoneID));
                InvokePropertyChanged("ZoneDataCollection");
                if (index >= 0)
                {
                    // Reselecting reruns `fillzoneData`, which refreshes the timestamp and resets
                    // the caption to New.
                    SelectedZoneDataCollection = zonedatacollection[index];
                }
                isZoneDetailsSaved = true;
                isZoneDetailsValidationsFailed = false;
            }
            else if (msg == "1")
            {
                msgResult = Properties.Resources.SavedRecord;
                MessageBox.Show(msgResult, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                siteID = "";
                loadData();
                InvokePropertyChanged("ZoneDataCollection");
                isZoneDetailsSaved = true;
                isZoneDetailsValidationsFailed = false;
            }
        }

        /// <summary>
        /// Deletes the selected zone for the current zone type, reloads everything, and sets the
        /// caption back to Save before confirming.
        /// </summary>
        void DeleteZone()
        {

            string msgResult = string.Empty;
            PhoenixNextGen.PhoenixCore.Site objfuelzone = new Site();
            if (Publicvalues.ZoneType == "Fuel")
            {
                objfuelzone.DeleteSiteZones(SelectedZoneDataCollection.ZoneID, "sysadmin");
            }
            else if (Publicvalues.ZoneType == "Price")
            {
                objfuelzone.DeletePriceZones(SelectedZoneDataCollection.ZoneID, "sysadmin");
            }
            // Must run after the delete so the removed zone leaves the list; `loadData` also
            // clears the selection.
            loadData();
            ZoneDetailsModel.NewContent = Properties.Resources.Save;
            msgResult = Properties.Resources.DeletedRecord;
            MessageBox.Show(msgResult, Properties.Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        //Search zone details
        private void FilterZoneDetails(string fstring)
        {
            // Filters the full zone list by prefix, in one of two ways. In ID mode, the match is a
            // case-sensitive `StartsWith`; in name mode, both sides are upper-cased and compared
            // ignoring case under the invariant culture.
            string selectedType = string.Empty;
            List<ZoneDetailsModel> storelocationcollection = new List<ZoneDetailsModel>();
            selectedType = SelectedSearchType.SearchType;

            if (tempzonedatacollection != null)
            {
                if (selectedType == Properties.Resources.PZoneID)
                {
                    // An empty search string matches every zone, which is how the empty-filter
                    // calls restore the full list.
                    storelocationcollection = tempzonedatacollection.Where(f => f.ZoneID.StartsWith(fstring)).ToList();
                }
                else if (selectedType == Properties.Resources.PZoneName)
                {
                    // Names "North", "Nowhere" and "South" with filter "no" keep "North" and
                    // "Nowhere", and the count reads 2.
                    storelocationcollection = tempzonedatacollection.Where(f => f.ListZoneName.ToUpper().StartsWith(fstring.ToUpper(), true, CultureInfo.InvariantCulture)).ToList();
                }
                // The filtered result is a new list, so the temp list keeps every loaded zone for
                // later searches.
                zonedatacollection = storelocationcollection;
            }
            // When the temp list is null, the count shows 0 and the displayed list is left
            // unchanged. The result is written to the fuel-zone count value for either zone type.
            objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + storelocationcollection.Count;
            Publicvalues.ZoneRecordCount = objTotalNoOfRecordCount.statusMsg;
        }

        //INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Confirm-and-save path: after validation it asks the user before calling `SaveZone`
        /// directly, skipping the site-selection checks in `SaveZoneExecuted`.
        /// </summary>
        private void CommandExecute()
        {
            try
            {
                if (ValidateView())
                {
                    MessageBoxResult rsltMessageBox = MessageBox.Show(Properties.Resources.PopUpSaverecord, Properties.Resources.PopSaveConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (rsltMessageBox == MessageBoxResult.Yes)
                    {
                        SaveZone();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.RequireFields, Properties.Resources.ConfPhoenixSQLLite);
                }
            }
            catch (Exception Ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(Ex, "zoneDetailsViewModel", "CommandExecute()", 14);
            }
        }

        /// <summary>
        /// Always reports true.
        /// </summary>
        private bool CanCommandExecute()
        {
            return true;
        }
    }
}
