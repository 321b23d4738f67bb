/*
 * Backs a WPF screen for listing, searching, viewing, adding, editing and deleting fuel providers.
 * GetFuelData loads every provider row through Site into list models, keeping an unfiltered cache
 * (tempfpdatacollection) and a shown list (fpdatacollection) that filterFuelProvdetails rebuilds
 * from the selected search type and prefix text. Selecting a row loads that provider's full
 * details into the bound FuelproviderDetailsModel and switches sOPMode to "Update"; ClearData
 * switches it back to "Insert". Saving packs the edit fields into a string array for
 * Site.InsertFuelProviders, and deleting goes through UserBL. The view must assign the
 * ValidateView and Focus delegates before the save or delete commands run.
 */
namespace PhoenixSQL.ViewModel
{
    using PhoenixNextGen.PhoenixCore;
    using PhoenixNextGen.CommonServices;
    using PhoenixSQL.Commands;
    using PhoenixSQL.Data;
    using PhoenixSQL.Model;
    using PhoenixSQL.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// </summary>
    class fuelProviderDetailsViewModel : INotifyPropertyChanged
    {
        #region Global Variable

        /// <summary>
        /// Edit model bound to the form: GetFuelProvData fills its FP* fields, ClearData blanks
        /// them, InsertFuelproviderInfo reads them, and NewContent doubles as the save button's
        /// mode (Save or New).
        /// </summary>
        private PhoenixSQL.Model.FuelproviderDetailsModel fp_Data;

        /// <summary>
        /// Provider currently selected in the list; assigning it through SelectedFPDataCollection
        /// also reloads the edit fields from the database.
        /// </summary>
        private PhoenixSQL.Model.FuelproviderDetailsModel SelectedFP_Data;
        private PhoenixSQL.Model.FuelproviderDetailsModel SelectedFP_ID;
        private PhoenixSQL.Model.FuelproviderDetailsModel SelectedFP_SearchType;

        private string fp_Search;
        /// <summary>
        /// fp_searchType holds the search-type choices; it is built only while sOPMode is neither
        /// "Insert" nor "Update", which in practice means the first GetFuelData call made by the
        /// constructor.
        /// </summary>
        private List<FuelproviderDetailsModel> fp_ID, fp_searchType;

        /// <summary>
        /// Raw rows from the last GetFuelData call; only the rows of the last table in the returned
        /// DataSet survive, because each loop pass overwrites the list.
        /// </summary>
        private List<DataRow> fpinfoList;

        /// <summary>
        /// tempfpdatacollection is the full cached list and fpdatacollection the list shown after
        /// filtering; filtering always assigns a new list to fpdatacollection, so the cache is not
        /// altered by a search.
        /// </summary>
        private List<FuelproviderDetailsModel> fpdatacollection, tempfpdatacollection;
        private DataSet ds;
       
        private DelegateCommand saveFeulCommand, deleteFuelCommand;
        private PhoenixSQL.Model.PageNamesModel Page_Data;
        private DelegateCommand newCommand;
        /// <summary>
        /// Shared status object from GetInstance; this class overwrites its statusMsg with the
        /// record-count text and its PageName whenever the list is reloaded or filtered.
        /// </summary>
        private TotalNoOfRecordCount objTotalNoOfRecordCount = TotalNoOfRecordCount.GetInstance();
        public ListBoxTotalItemCount objListBoxTotalItemCount = new ListBoxTotalItemCount();
        /// <summary>
        /// Operation mode: "Update" once a stored provider is loaded, "Insert" after ClearData; it
        /// is empty only until the first ClearData, which is what lets GetFuelData build the
        /// search-type list once.
        /// </summary>
        string sOPMode = string.Empty;

        /// <summary>
        /// Static, so it is shared by every instance and readable by other code; it turns true only
        /// after the constructor finishes without throwing.
        /// </summary>
        public static bool isInitilizeFuelProvViewModel = false;

        /// <summary>
        /// Static save and validation status flags, shared across instances, updated by the select,
        /// filter, new, save and delete paths below.
        /// </summary>
        public static bool isFuelProvDetailsSaved = true;
        public static bool isFuelProvValidationsFailed = false;

        #endregion

        #region Constructor

        public fuelProviderDetailsViewModel()
        {
            try
            {
                // Must exist before GetFuelData, because GetFuelData sets SelectedSearchType,
                // which sets SearchFilter, which calls ClearData, and ClearData writes into this
                // model.
                this.FuelproviderDetailsModel = new PhoenixSQL.Model.FuelproviderDetailsModel();
                // Must be set before GetFuelData, which reads NoofRecords and FuelProvider from it
                // to build the status text.
                this.PageNamesModel = new PhoenixSQL.Model.PageNamesModel();

                // On this first call sOPMode is still empty, so GetFuelData also builds the search
                // types and selects the first one, which filters the list with "" and clears the
                // form.
                GetFuelData();
                ClearData();
                tempfpdatacollection = new List<FuelproviderDetailsModel>();
                // Points the cache at the list currently shown; both fields reference the same
                // list object until the next filter assigns a new one.
                tempfpdatacollection = fpdatacollection;
                sOPMode = "Insert";
                // Starts the button in Save mode, so the first press validates and inserts instead
                // of clearing the form.
                FuelproviderDetailsModel.NewContent = Resources.Save;

                FuelproviderDetailsModel.ISContactDetails = true;

                isInitilizeFuelProvViewModel = true;
            }
            catch (Exception ex)
            {
                // If any step throws, the exception is only logged, the static initialized flag
                // stays false and later steps of the constructor do not run.
                ExceptionLogging.SaveExceptionToLogXML(ex, "fuelProviderDetailsViewModel", "fuelProviderDetailsViewModel()",(int)ExceptionLogging.Severity.Enum.ERROR);
            }
        }

        #endregion



        #region Commands

        public ICommand SaveFeulCommand
        {
            get
            {
                // Created lazily on first read, so every later binding gets the same command
                // instance.
                if (saveFeulCommand == null)
                {
                    saveFeulCommand = new DelegateCommand(SaveFeulExecuted);
                }
                return saveFeulCommand;
            }

        }

        public ICommand DeleteFuelCommand
        {
            get
            {
                if (deleteFuelCommand == null)
                {
                    deleteFuelCommand = new DelegateCommand(DeleteFeulExecuted);
                }
                return deleteFuelCommand;
            }
        }


        public PhoenixSQL.Model.PageNamesModel PageNamesModel
        {
            get
            {
                return Page_Data;
            }
            set
            {
                Page_Data = value;
                InvokePropertyChanged("PageNamesModel");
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
        #endregion

        #region Getter and Setter Method

        public delegate bool dlgValidateView();
        /// <summary>
        /// Supplied by the view; SaveFeulExecuted, DeleteFeulExecuted and CommandExecute invoke
        /// them with no null check, so an unassigned delegate throws NullReferenceException, which
        /// those methods catch and log.
        /// </summary>
        public dlgValidateView ValidateView;
        public delegate bool dlgFocus();
        public dlgFocus Focus;

        #region Getter and Setter for Fuel Provider

        public List<FuelproviderDetailsModel> FPDataCollection
        {
            get
            {
                return (fpdatacollection);
            }
            set
            {
                fpdatacollection = value;
                this.InvokePropertyChanged("FPDataCollection");

            }
        }

        public List<FuelproviderDetailsModel> TempFPDataCollection
        {
            get
            {
                return (tempfpdatacollection);
            }
            set
            {
                tempfpdatacollection = value;
                this.InvokePropertyChanged("TempFPDataCollection");
            }
        }

        public List<DataRow> FPData
        {
            get
            {
                return (fpinfoList);
            }
            set
            {
                fpinfoList = value;
                this.InvokePropertyChanged("FPData");
            }
        }

        public List<FuelproviderDetailsModel> FPID
        {
            get
            {
                return (fp_ID);
            }
            set
            {
                fp_ID = value;
                this.InvokePropertyChanged("FPID");
            }
        }

        public List<FuelproviderDetailsModel> FPSearchType
        {
            get
            {
                return (fp_searchType);
            }
            set
            {
                fp_searchType = value;
                this.InvokePropertyChanged("FPSearchType");
            }
        }

        public FuelproviderDetailsModel FuelproviderDetailsModel
        {
            get
            {
                return (fp_Data);
            }
            set
            {
                fp_Data = value;

                this.InvokePropertyChanged("FuelproviderDetailsModel");
            }
        }

        public FuelproviderDetailsModel SelectedFPDataCollection
        {
            get
            {
                return (SelectedFP_Data);
            }
            set
            {
                try
                {
                    // The field is stored first because GetFuelProvData may call ClearData, which
                    // sets this property back to null; in that case the change notification below
                    // is raised with a null selection.
                    SelectedFP_Data = value;
                    if (SelectedFP_Data != null)
                    {
                        // Loads the full record by ID; a non-numeric ID makes Convert.ToInt32
                        // throw, which the catch below logs.
                        GetFuelProvData(SelectedFP_Data.ListFuelProvID);
                        FuelproviderDetailsModel.ISContactDetails = true;
                        FuelproviderDetailsModel.ISProductDetails = false;
                        // Switches the button to New mode, so the next save press clears the form
                        // instead of saving.
                        FuelproviderDetailsModel.NewContent = Resources.New;
                        fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
                    }
                    this.InvokePropertyChanged("SelectedFPDataCollection");
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "fuelProviderDetailsViewModel", "SelectedFPDataCollection", (int)ExceptionLogging.Severity.Enum.ERROR);
                }
            }
        }

        public FuelproviderDetailsModel SelectedFPID
        {
            get
            {
                return (SelectedFP_ID);
            }
            set
            {
                SelectedFP_ID = value;
                this.InvokePropertyChanged("SelectedFPID");
            }
        }

        public FuelproviderDetailsModel SelectedSearchType
        {
            get
            {
                return (SelectedFP_SearchType);
            }
            set
            {
                SelectedFP_SearchType = value;
                // Resetting the text to "" re-runs the filter with the new type, shows the whole
                // cached list, and clears the edit form.
                SearchFilter = "";
                this.InvokePropertyChanged("SelectedSearchType");

            }
        }

        public string SearchFilter
        {
            set
            {
                try
                {
                    // The filter runs on every assignment, including from code, and the form is
                    // cleared afterwards, so any unsaved edits are discarded on each keystroke.
                    fp_Search = value;
                    filterFuelProvdetails(fp_Search);
                    this.InvokePropertyChanged("SearchFilter");
                    this.InvokePropertyChanged("FPDataCollection");
                    ClearData();
                    fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
                }
                catch (Exception ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "fuelProviderDetailsViewModel", "SearchFilter", (int)ExceptionLogging.Severity.Enum.ERROR);
                }
            }
            get
            {
                return (fp_Search);
            }
        }
        #endregion
        #endregion

        #region Commands Members

        private void NewCommandExecuted()
        {
            try
            {
                if (sOPMode == "Insert")
                {
                    ClearData();
                }
                else if (sOPMode == "Update" && fpdatacollection != null)
                {
                    // Looks the current selection up by ID and reassigns it, which makes the
                    // setter reload the stored values from the database and drop unsaved edits.
                    int itemIndex = fpdatacollection.FindIndex(r => r.ListFuelProvID.Equals(this.SelectedFPDataCollection.ListFuelProvID));
                    if (itemIndex >= 0)
                    {
                        this.SelectedFPDataCollection = fpdatacollection[itemIndex];
                    }
                }
                fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "fuelProviderDetailsViewModel", "NewCommandExecuted()", (int)ExceptionLogging.Severity.Enum.ERROR);
            }
        }


        /// <summary>
        /// Rebuilds fpdatacollection from the cache by prefix match on the column named by
        /// SelectedSearchType, then refreshes the record-count text; SelectedSearchType must be
        /// non-null before this runs.
        /// </summary>
        private void filterFuelProvdetails(string fstring)
        {
            string ssearchType = string.Empty;
            List<FuelproviderDetailsModel> fpobjSearch = new List<FuelproviderDetailsModel>();
            ssearchType = SelectedSearchType.SearchType;

            if (fstring != string.Empty || fstring != null)
            {
                if (ssearchType == Resources.SiteFuelProvId)
                {
                    // The ID match is case-sensitive, while the other branches compare upper-cased
                    // text, e.g. "ab" matches the name "Abbott" but an ID prefix must match
                    // exactly.
                    fpobjSearch = (from f in tempfpdatacollection where f.ListFuelProvID.StartsWith(fstring) select f).ToList();
                }
                else if (ssearchType == Resources.Name)
                {
                    fpobjSearch = (from f in tempfpdatacollection where (f.ListName.ToUpper().StartsWith(fstring.ToUpper())) select f).ToList();
                }
                else if (ssearchType == Resources.SiteAddress1)
                {
                    fpobjSearch = (from f in tempfpdatacollection where (f.ListAdd1.ToUpper().StartsWith(fstring.ToUpper())) select f).ToList();
                }
                else if (ssearchType == Resources.SiteAddress2)
                {
                    fpobjSearch = (from f in tempfpdatacollection where (f.ListAdd2.ToUpper().StartsWith(fstring.ToUpper())) select f).ToList();
                }
                else if (ssearchType == Resources.ABCity)
                {
                    // City, state and ZIP branches exist here, but GetFuelData only offers the ID,
                    // name and two address types as choices.
                    fpobjSearch = (from f in tempfpdatacollection where (f.ListCity.ToUpper().StartsWith(fstring.ToUpper())) select f).ToList();
                }
                else if (ssearchType == Resources.ABState)
                {
                    fpobjSearch = (from f in tempfpdatacollection where (f.ListState.ToUpper().StartsWith(fstring.ToUpper())) select f).ToList();
                }
                else if (ssearchType == Resources.ABZipCode)
                {
                    fpobjSearch = (from f in tempfpdatacollection where (f.ListZIP.ToUpper().StartsWith(fstring.ToUpper())) select f).ToList();
                }

                // If the selected type matches none of the branches, fpobjSearch stays empty and
                // the shown list becomes empty; an empty filter matches every row, since
                // StartsWith("") is true.
                fpdatacollection = fpobjSearch;
                // Appends the count to the label text, e.g. 7 matches produce the NoofRecords text
                // followed by "7"; the same text is copied to the shared Publicvalues field.
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + fpobjSearch.Count;
                PhoenixSQL.Data.Publicvalues.FuelProviderRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            else
            {
                fpdatacollection = tempfpdatacollection;
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + tempfpdatacollection.Count;
                PhoenixSQL.Data.Publicvalues.FuelProviderRecordCount = objTotalNoOfRecordCount.statusMsg;

            }
        }

        #endregion

        #region Other Region

        private void GetFuelData()
        {
            fpdatacollection = new List<FuelproviderDetailsModel>();
            fpinfoList = new List<DataRow>();
            int TotalItemCnt;

            Site objSO = new Site();
            // Asks for the first 50 rows sorted by FuelProvId and learns the true total through
            // the out parameter.
            var fuelProvSet = objSO.GetFuelProvider(0, 50, out TotalItemCnt, "Asc", "FuelProvId");
            // When there are more rows, e.g. 130, a second call asks for all 130 in one page so
            // the cache holds every provider.
            if (TotalItemCnt > 50)
            {
                fuelProvSet = objSO.GetFuelProvider(0, TotalItemCnt, out TotalItemCnt, "Asc", "FuelProvId");
            }
            foreach (DataTable table in fuelProvSet.Tables)
            {
                fpinfoList = table.AsEnumerable().ToList();
            }

            if (fpinfoList.Count > 0)
            {
                foreach (DataRow fpInfoRow in fpinfoList)
                {
                    fpdatacollection.Add(new FuelproviderDetailsModel()
                    {
                        ListFuelProvID = fpInfoRow["FuelProvId"].ToString(),
                        ListName = fpInfoRow["Name"].ToString(),
                        ListAdd1 = fpInfoRow["Address1"].ToString(),
                        ListAdd2 = fpInfoRow["Address2"].ToString(),
                        ListCity = fpInfoRow["City"].ToString(),
                        ListState = fpInfoRow["State"].ToString(),
                        ListZIP = fpInfoRow["ZipCode"].ToString()
                    });
                }
                // Status text is the NoofRecords label with the row count appended, and is also
                // published through Publicvalues for other screens.
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + fpdatacollection.Count.ToString();
                PhoenixSQL.Data.Publicvalues.FuelProviderRecordCount = objTotalNoOfRecordCount.statusMsg;
            }
            else
            {
                objTotalNoOfRecordCount.statusMsg = PageNamesModel.NoofRecords + "0";
                PhoenixSQL.Data.Publicvalues.FuelProviderRecordCount = objTotalNoOfRecordCount.statusMsg;
            }

            objTotalNoOfRecordCount.PageName = PageNamesModel.FuelProvider;
            
            tempfpdatacollection = new List<FuelproviderDetailsModel>();
            // Cache and shown list become the same freshly loaded list; callers that need a filter
            // reapplied must call filterFuelProvdetails or set SearchFilter afterwards.
            tempfpdatacollection = fpdatacollection;
            if (sOPMode != "Update" && sOPMode != "Insert")
            {
                fp_searchType = new List<FuelproviderDetailsModel>();
                fp_searchType.Add(new FuelproviderDetailsModel() { SearchType = Resources.SiteFuelProvId });
                fp_searchType.Add(new FuelproviderDetailsModel() { SearchType = Resources.Name });
                fp_searchType.Add(new FuelproviderDetailsModel() { SearchType = Resources.SiteAddress1 });
                fp_searchType.Add(new FuelproviderDetailsModel() { SearchType = Resources.SiteAddress2 });
                // Setting this property starts the filter and ClearData chain, which also moves
                // sOPMode to "Insert" so later reloads skip this block.
                this.SelectedSearchType = fp_searchType.FirstOrDefault();
            }
        }



        /// <summary>
        /// Resets the form for a new entry: mode goes to "Insert", every edit field is blanked, the
        /// selection is dropped and the contact tab is shown; NewContent is left unchanged.
        /// </summary>
        private void ClearData()
        {
            sOPMode = "Insert";
            FuelproviderDetailsModel.FPName = "";
            FuelproviderDetailsModel.FPAdd1 = "";
            FuelproviderDetailsModel.FPAdd2 = "";
            FuelproviderDetailsModel.FPCity = "";
            FuelproviderDetailsModel.FPState = "";
            FuelproviderDetailsModel.FPZip = "";
            FuelproviderDetailsModel.FPCountry = "";
            FuelproviderDetailsModel.FPContName = "";
            FuelproviderDetailsModel.FPEmail = "";
            FuelproviderDetailsModel.FPProduct1 = "";
            FuelproviderDetailsModel.FPProduct2 = "";
            FuelproviderDetailsModel.FPProduct3 = "";
            FuelproviderDetailsModel.FPProduct4 = "";
            FuelproviderDetailsModel.FPProduct5 = "";
            FuelproviderDetailsModel.FPFax = "";
            FuelproviderDetailsModel.FPPhone1 = "";
            FuelproviderDetailsModel.FPPhone2 = "";
            FuelproviderDetailsModel.FPMemo = "";

            // Going through the property raises a change notification; the null value skips the
            // detail load in the setter.
            SelectedFPDataCollection = null;
            FuelproviderDetailsModel.ISContactDetails = true;
        }

        protected void GetFuelProvData(string provID)
        {
            List<DataRow> dtFuelProvData = new List<DataRow>();
            Site objSO = new Site();
            // The placeholder ID is tested first, so the short-circuit keeps Convert.ToInt32 from
            // seeing it; any other non-numeric text throws to the caller.
            if (provID != "Add Fuel prov ID" && Convert.ToInt32(provID) > 0)
            {
                // As in GetFuelData, only the rows of the last table returned are kept.
                foreach (DataTable table in objSO.GetFuelProviderData(provID).Tables)
                {
                    dtFuelProvData = table.AsEnumerable().ToList();
                }

                if (dtFuelProvData.Count > 0)
                {
                    sOPMode = "Update";
                    // Each row overwrites all edit fields, so if several rows come back the last
                    // one is shown.
                    foreach (DataRow fpInfoRow in dtFuelProvData)
                    {
                        FuelproviderDetailsModel.FPName = fpInfoRow["Name"].ToString();
                        FuelproviderDetailsModel.FPAdd1 = fpInfoRow["Address1"].ToString();
                        FuelproviderDetailsModel.FPAdd2 = fpInfoRow["Address2"].ToString();
                        FuelproviderDetailsModel.FPCity = fpInfoRow["City"].ToString();
                        FuelproviderDetailsModel.FPState = fpInfoRow["State"].ToString();
                        FuelproviderDetailsModel.FPZip = fpInfoRow["ZipCode"].ToString();
                        FuelproviderDetailsModel.FPCountry = fpInfoRow["Country"].ToString();
                        FuelproviderDetailsModel.FPContName = fpInfoRow["ContactName"].ToString();
                        FuelproviderDetailsModel.FPEmail = fpInfoRow["Email"].ToString();
                        FuelproviderDetailsModel.FPProduct1 = fpInfoRow["Prod1"].ToString();
                        FuelproviderDetailsModel.FPProduct2 = fpInfoRow["Prod2"].ToString();
                        FuelproviderDetailsModel.FPProduct3 = fpInfoRow["Prod3"].ToString();
                        FuelproviderDetailsModel.FPProduct4 = fpInfoRow["Prod4"].ToString();
                        FuelproviderDetailsModel.FPProduct5 = fpInfoRow["Prod5"].ToString();
                        FuelproviderDetailsModel.FPFax = fpInfoRow["Fax"].ToString();
                        FuelproviderDetailsModel.FPPhone1 = fpInfoRow["Phone1"].ToString();
                        FuelproviderDetailsModel.FPPhone2 = fpInfoRow["Phone2"].ToString();
                        FuelproviderDetailsModel.FPMemo = fpInfoRow["Memo"].ToString();

                    }
                    
                }
                else
                {
                    // No stored record for a positive ID: the form returns to insert mode with
                    // blank fields.
                    sOPMode = "Insert";
                    ClearData();
                    return;
                }
            }
            else
            {
                sOPMode = "Insert";
                ClearData();
            }
        }

        public void SaveFeulExecuted()
        {
            try{
                // In New mode the press only clears the form for a fresh entry; no validation or
                // database call happens.
                if (FuelproviderDetailsModel.NewContent == Resources.New)
                {
                    sOPMode = "Insert";
                    ClearData();
                }
                else
                {
                    // The view decides validity; on failure the contact tab is brought back and
                    // the shared validation-failed flag is set.
                    if (ValidateView.Invoke())
                    {
                        InsertFuelproviderInfo();
                    }
                    else
                    {
                        FuelproviderDetailsModel.ISContactDetails = true;
                        FuelproviderDetailsModel.ISProductDetails = false;
                        fuelProviderDetailsViewModel.isFuelProvValidationsFailed = true;
                    }

                    
                }
                fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
                // Returns input focus through the view delegate after every path that reaches
                // here.
                Focus.Invoke();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "fuelProviderDetailsViewModel", "SaveFeulExecuted()", (int)ExceptionLogging.Severity.Enum.ERROR);
            }
        }

        /// <summary>
        /// Saves the edit model: the mode chooses an "Edit" or "Add" action, a return of -1 from
        /// InsertFuelProviders is reported as an existing record, and on success the list is
        /// reloaded and the form either reselects the updated row or is cleared.
        /// </summary>
        private void InsertFuelproviderInfo()
        {
            string successMsg = string.Empty;
            int catItemIndex;

            successMsg = string.Empty;

            string[] fpSaveArray = null;
            // Slot layout: 0 to 17 are the form fields in the order below, 18 the action, 19 the
            // user name and 20 the provider ID, with "0" for a new record.
            fpSaveArray = new string[21];
            fpSaveArray[0] = this.FuelproviderDetailsModel.FPName;
            fpSaveArray[1] = this.FuelproviderDetailsModel.FPAdd1;
            fpSaveArray[2] = this.FuelproviderDetailsModel.FPAdd2;
            fpSaveArray[3] = this.FuelproviderDetailsModel.FPCity;
            fpSaveArray[4] = this.FuelproviderDetailsModel.FPState;
            fpSaveArray[5] = this.FuelproviderDetailsModel.FPZip;
            fpSaveArray[6] = this.FuelproviderDetailsModel.FPCountry;
            fpSaveArray[7] = this.FuelproviderDetailsModel.FPContName;
            fpSaveArray[8] = this.FuelproviderDetailsModel.FPPhone1;
            fpSaveArray[9] = this.FuelproviderDetailsModel.FPPhone2;
            fpSaveArray[10] = this.FuelproviderDetailsModel.FPFax;
            fpSaveArray[11] = this.FuelproviderDetailsModel.FPEmail;
            fpSaveArray[12] = this.FuelproviderDetailsModel.FPProduct1;
            fpSaveArray[13] = this.FuelproviderDetailsModel.FPProduct2;
            fpSaveArray[14] = this.FuelproviderDetailsModel.FPProduct3;
            fpSaveArray[15] = this.FuelproviderDetailsModel.FPProduct4;
            fpSaveArray[16] = this.FuelproviderDetailsModel.FPProduct5;
            fpSaveArray[17] = this.FuelproviderDetailsModel.FPMemo;

            if (sOPMode == "Update")
            {
                fpSaveArray[18] = "Edit";
                // The ID passes through Convert.ToInt32 and back, so e.g. "007" is sent as "7"; a
                // non-numeric ID throws to SaveFeulExecuted's catch.
                fpSaveArray[20] = Convert.ToInt32(this.SelectedFPDataCollection.ListFuelProvID).ToString();
            }
            else
            {
                fpSaveArray[18] = "Add";
                fpSaveArray[20] = "0";
            }
            fpSaveArray[19] = "sysadmin";

            Site insFuelProv = new Site();

            int spOutput = insFuelProv.InsertFuelProviders(fpSaveArray);
            // -1 means the stored procedure reported an existing record; the form and mode stay as
            // they are so the user can correct and retry.
            if (spOutput == -1)
            {
                FuelproviderDetailsModel.ISContactDetails = true;
                FuelproviderDetailsModel.ISProductDetails = false;
                fuelProviderDetailsViewModel.isFuelProvDetailsSaved = false;
                fuelProviderDetailsViewModel.isFuelProvValidationsFailed = true;

                successMsg = Resources.FPRecordExist;
                System.Windows.MessageBox.Show(successMsg, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            else
            {
                if (sOPMode == "Update")
                {
                    FuelproviderDetailsModel.ISContactDetails = true;
                    FuelproviderDetailsModel.ISProductDetails = false;
                    successMsg = Resources.UpdatedRecord;
                    fuelProviderDetailsViewModel.isFuelProvDetailsSaved =true;
                    fuelProviderDetailsViewModel.isFuelProvValidationsFailed = false;
                    MessageBox.Show(successMsg, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                    
                    // Reloading builds new model objects, so the selection is found again by ID in
                    // the new list; reassigning it reloads the saved details into the form.
                    this.GetFuelData();
                    catItemIndex = fpdatacollection.FindIndex(r => r.ListFuelProvID.Equals(this.SelectedFPDataCollection.ListFuelProvID));
                    if (catItemIndex >= 0)
                    {
                        this.SelectedFPDataCollection = fpdatacollection[catItemIndex];
                    }
                    // Reapplies the current search text to the refreshed cache, since GetFuelData
                    // leaves the unfiltered list in place.
                    filterFuelProvdetails(SearchFilter);
                    this.InvokePropertyChanged("FPDataCollection");

                }
                else
                {
                    FuelproviderDetailsModel.ISContactDetails = true;
                    FuelproviderDetailsModel.ISProductDetails = false;
                    successMsg = Resources.SavedRecord;
                    fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
                    fuelProviderDetailsViewModel.isFuelProvValidationsFailed = false;
                    MessageBox.Show(successMsg, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                    
                    // After an insert the list is reloaded, the form cleared, and the filter reset
                    // to "", which shows every cached row.
                    GetFuelData();
                    ClearData();
                    SearchFilter = "";
                }
            }
        }


        public void DeleteFeulExecuted()
        {
            try
            {
                string successMsg = string.Empty;
                // A real selection is required; the placeholder ID or no selection shows a warning
                // instead.
                if (SelectedFPDataCollection != null && SelectedFPDataCollection.ListFuelProvID != "Add Fuel prov ID")
                {
                    if ((MessageBox.Show(Resources.DeleteRecord, Resources.ConfPhoenixSQLLite, System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question)) == MessageBoxResult.Yes)
                    {
                        UserBL obj = new UserBL();
                        // Deletes by the selected ID under the fixed "sysadmin" user; the success
                        // message is shown after the call returns.
                        int result = CommonBL.GetInt(obj.DeleteFuelProviders(CommonBL.GetString(SelectedFPDataCollection.ListFuelProvID), "sysadmin"));

                        successMsg = Resources.DeletedRecord;
                        MessageBox.Show(successMsg, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Information);
                        
                        // Reload, clear and filter reset mirror the insert path, and the button
                        // goes back to Save mode for a new entry.
                        GetFuelData();
                        ClearData();
                        SearchFilter = "";

                        FuelproviderDetailsModel.NewContent = Resources.Save;
                    }
                    fuelProviderDetailsViewModel.isFuelProvDetailsSaved = true;
                    Focus.Invoke();
                }
                else
                {
                    successMsg = Resources.FPOneFuelProvId;
                    MessageBox.Show(successMsg, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "fuelProviderDetailsViewModel", "DeleteFeulExecuted()", (int)ExceptionLogging.Severity.Enum.ERROR);
            }
        }

        /// <summary>
        /// Checks the provider name first and then the contact name; the first empty or null one
        /// shows its own warning and returns false, so at most one message appears per call.
        /// </summary>
        public bool validate()
        {
            if (FuelproviderDetailsModel.FPName == null || FuelproviderDetailsModel.FPName == string.Empty)
            {
                MessageBox.Show(Resources.FPNameNotEmpty, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            else if (FuelproviderDetailsModel.FPContName == null || FuelproviderDetailsModel.FPContName == string.Empty)
            {
                MessageBox.Show(Resources.FPConatctNotEmpty, Resources.ConfPhoenixSQLLite, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            return true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region INotifyPropertyChanged Members

        protected void InvokePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and the check keeps the raise from throwing.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        #region ICommand Command Implementation
        /// <summary>
        /// Method to execute the commands
        /// </summary>
        private void CommandExecute()
        {
            try
            {
                // Same validate-then-insert path as SaveFeulExecuted, but on failure it only shows
                // the required-fields message and leaves the flags and tabs as they are.
                if (ValidateView.Invoke() == true)
                {
                    InsertFuelproviderInfo();
                }
                else
                {
                    MessageBox.Show(Resources.RequireFields, Resources.ConfPhoenixSQLLite);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "fuelProviderDetailsViewModel", "CommandExecute()", (int)ExceptionLogging.Severity.Enum.ERROR);
            }
        }

        /// <summary>
        /// Method to indicate when the command can be executed
        /// </summary>
        private bool CanCommandExecute()
        {
            return true;
        }
        #endregion
        #endregion

    }
}
